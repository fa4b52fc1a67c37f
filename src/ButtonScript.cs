/*
 * Wires three inspector-assigned buttons in Awake: quit exits the application, restart reloads the
 * active scene by name, and cancel hides this object and resumes time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using static UnityEngine.CullingGroup;

public class ButtonScript : MonoBehaviour
{
    public Button quit;
    public Button restart;
    public Button cancle;
   
    void Awake()
    {
        quit.onClick.AddListener(QUIT);
        restart.onClick.AddListener(Restart);
        cancle.onClick.AddListener(Cancle);
    }
    void Cancle()
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
    void QUIT()
    {
        Application.Quit();
    }
    void Restart()
    {
        // Time.timeScale is global and is not reset by LoadScene, so a paused scene would reload
        // still paused without this line.
        Time.timeScale = 1;
        string name=SceneManager.GetActiveScene().name;
        print( name);
        SceneManager.LoadScene(name);
    }
}
