/*
 * Counts points added through AddScore and shows them on the attached Text as "Score:" plus the
 * total; EndPanel reads number.
 */
using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{
    public int number;
    public Text text;
    void Start()
    {
        text = GetComponent<Text>();
        number = 0;
    }

    void Update()
    {

    }
    public void AddScore(int a_score)
    {
        number += a_score;
        text.text = "Score:" + number.ToString();
    }
}
