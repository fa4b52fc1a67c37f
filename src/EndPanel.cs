/*
 * Shows the end-of-game result whenever the panel object is enabled. It pauses time, writes the
 * current score, keeps the higher of that score and the stored best in PlayerPrefs, and picks a
 * win or game-over sprite from Resources by BattleManager.is_win. Disabling the panel resumes
 * time, and its two buttons load build scene 1 or quit.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndPanel : MonoBehaviour
{
    public Image image;
    public TMP_Text score_text;
    public TMP_Text max_score;
    public BattleManager battleManager;
    public Button exit;
    public Button restart;
    private void Awake()
    {
        // Awake runs before OnEnable on the same object, so these references are in place when the
        // result is drawn; MaxScore is searched across the scene, while the other parts are looked
        // up among this object's children.
        image = GetComponent<Image>();
        battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        score_text = transform.Find("Score").GetComponent<TMP_Text>();
        max_score = GameObject.Find("MaxScore").GetComponent<TMP_Text>();
        exit = transform.Find("Exit").GetComponent<Button>();
        restart = transform.Find("Restart").GetComponent<Button>();
        restart.onClick.AddListener(StartGame);
        exit.onClick.AddListener(QuitGame);
    }
    private void OnEnable()
    {
        Debug.Log("结束面板");
        Time.timeScale = 0;
        score_text.text = battleManager.score.number.ToString();
        // A missing key reads as 0. Example: with a stored best of 120, a score of 90 keeps 120,
        // while a score of 150 saves and shows 150.
        int temp_max_score = PlayerPrefs.GetInt("max_score");
        if (temp_max_score < battleManager.score.number)
        {
            temp_max_score = battleManager.score.number;
        }
        PlayerPrefs.SetInt("max_score", temp_max_score);
        PlayerPrefs.Save();
        max_score.text = temp_max_score.ToString();
        Sprite win = Resources.Load<Sprite>("Win");
        Sprite gameover = Resources.Load<Sprite>("GameOver");
        if (win != null && gameover != null)
        {
            image.sprite = battleManager.is_win ? win : gameover;
        }
        else
        {
            Debug.LogError("无法加载资源：Win 或 GameOver 不是有效的 Sprite 类型！");
        }

    }
    private void OnDisable()
    {
        Time.timeScale = 1;
    }
    public void StartGame()
    {
        SceneManager.LoadScene(1, LoadSceneMode.Single);
    }
    void QuitGame()
    {
        Application.Quit();
    }
}
