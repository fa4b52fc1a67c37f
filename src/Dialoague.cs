/*
 * ScriptableObject asset that holds the ordered sprites shown as dialogue pages.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "Dialoague_SO", menuName = "Dialoague/DialoagueData")]
public class Dialoague : ScriptableObject
{
    public List<Sprite> texture2Ds;
}
