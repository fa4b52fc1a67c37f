/*
 * When this object's Button is clicked, it opens Menu and sets timeScale to 0; nothing here
 * resumes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    public Button setting;
    public GameObject Menu;
    private void Start()
    {
        setting = GetComponent<Button>();
        setting.onClick.AddListener(SettingPanel);
    }
    void SettingPanel()
    {
        Menu.SetActive(true);
        Time.timeScale = 0f;
    }
}
