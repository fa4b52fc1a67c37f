/*
 * Wires the title-screen buttons. Start hides the background and buttons and switches
 * DialoagueStartShow on, whose own flow later loads scene 1. Quit calls Application.Quit, which
 * only exits a built player. StartGame loads scene 1 directly.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartScene : MonoBehaviour
{
    public GameObject backGround;
    public Button start_button;
    public Button quit_button;

    public DialoagueStartShow show;
    public Audio audios;
    private void Start()
    {
        start_button.onClick.AddListener(DialoagueStart);
        quit_button.onClick.AddListener(QuitGame);

        show = gameObject.GetComponent<DialoagueStartShow>();
        audios = GameObject.Find("Audio").GetComponent<Audio>();
    }

    void DialoagueStart()
    {
        backGround.SetActive(false);
        start_button.gameObject.SetActive(false);
        quit_button.gameObject.SetActive(false);
        show.active = true;
        // Both flags are needed: active runs the dialogue input, and active_success makes it show
        // the texture once.
        show.active_success = true;
    }
    public void StartGame()
    {
        SceneManager.LoadScene(1);   
    }
    void QuitGame()
    {
        Application.Quit();
    }
}
