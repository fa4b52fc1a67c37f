/*
 * Shared event asset: scripts that reference it subscribe to action and raise it with
 * action?.Invoke().
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Event/NewEvent")]
public class EventSO : ScriptableObject
{
    public System.Action action;


}
