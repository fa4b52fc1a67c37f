/*
 * Holds the card count that Card uses for placement and removal. Clear sets it to zero, which
 * BattleManager does after each move set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class Number : MonoBehaviour
{
    public List<GameObject> cards = new List<GameObject>();
    public int instantiate_count;
    public VideoPlayer player;
    public void Start()
    {

    }
    public void Clear()
    {
        instantiate_count = 0;
    }
}
