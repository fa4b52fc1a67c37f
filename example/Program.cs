// The host's part: registers the scenes and assets, loads scene 0 and runs the frame loop on the
// commands read from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.Ended && (line = Console.ReadLine()) != null) Run(line);
    }

    // A new run of the program.
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene(0);
    }

    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "key" when Enum.TryParse<KeyCode>(argument, out var key):
                Engine.Press(key);
                Engine.Frame();
                break;
            case "click":
                Engine.Click();
                Engine.Frame();
                break;
            case "button" when GameObject.Find(argument)?.GetComponent<Button>() is Button button:
                button.onClick.Invoke();
                Engine.Frame();
                break;
            case "hover" when GameObject.Find(argument) is GameObject target:
                var pointer = new PointerEventData { pointerEnter = target };
                for (var t = target.transform; t != null; t = t.parent)
                    foreach (var handler in t.gameObject.GetComponents<IPointerEnterHandler>()) handler.OnPointerEnter(pointer);
                break;
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                for (int frames = (int)Math.Round(seconds / Engine.FrameTime); frames > 0 && !Engine.Ended; frames--) Engine.Frame();
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("not understood: " + line.Trim());
                break;
        }
    }

    // The scene's name, then a line for each active object: name, position, scale, and its text or sprite.
    static void Look()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Vector3 position = go.transform.position, scale = go.transform.localScale;
            string text = go.GetComponent<TMP_Text>()?.text ?? go.GetComponent<Text>()?.text;
            string sprite = (go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite)?.name;
            Console.WriteLine($"{go.name} ({Number(position.x)}, {Number(position.y)}) scale ({Number(scale.x)}, {Number(scale.y)})"
                + (text != null ? $" \"{text}\"" : sprite != null ? $" [{sprite}]" : ""));
        }
    }

    static string Number(float value) => (Math.Round(value, 2) + 0.0).ToString(CultureInfo.InvariantCulture);
}
