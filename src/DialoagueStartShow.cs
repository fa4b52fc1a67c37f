/*
 * Shows a sequence of dialogue sprites once StartScene switches it on. Each left click advances
 * one page, and K jumps to the last page. A click on the last page loads scene 1 one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Windows;

public class DialoagueStartShow : MonoBehaviour
{
    public Dialoague dialoague;
    public SpriteRenderer dialoague_texture;
    public StartScene startScene;
    private int count;

    public bool active;
    public bool active_success;
    private UnityEngine.Video.VideoPlayer videoPlayer;
    private void Awake()
    {
        startScene = GetComponent<StartScene>();
    }
    private void Update()
    {
        if (active)
        {
            // active_success is a one-shot flag: the texture object is shown on the first active
            // frame, and the flag is then cleared so this does not repeat.
            if (active_success)
            {
                dialoague_texture.gameObject.SetActive(true);
                active_success = false;
            }

            if (UnityEngine.Input.GetKeyDown(KeyCode.K))
            {
                count = dialoague.texture2Ds.Count - 1;
                dialoague_texture.sprite = dialoague.texture2Ds[count];
            }
            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                // count starts at 0. With three pages, the first two clicks show pages 1 and 2,
                // and the third click starts the scene load without changing the sprite.
                if (count >= dialoague.texture2Ds.Count - 1)
                {
                    StartCoroutine(Trans());
                    return;
                }
                else
                {
                    count++;
                }

                dialoague_texture.sprite = dialoague.texture2Ds[count];
            }
        }
    }
    IEnumerator Trans()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(1);
    }
}
