/*
 * Holds the player's health and raises the shared dead event once health reaches zero or less. Its
 * own handler spawns the EndPanel prefab under the Canvas and sets PlayerMove to Stop.
 */
using UnityEngine;

/// <summary>
/// 该脚本用于管理角色的生命值以及死亡后显示结束面板
/// </summary>
public class PlayerCondition : MonoBehaviour
{
    public int Health;
    public int MaxHealth;
    public GameObject Canvas;
    public GameObject EndPanel;
    public  PlayerMove playerMove;
    public EventSO dead;
    public bool OVER = false;

    private void OnEnable()
    {
        // Other scripts find this object by the name "Player", and OnEnable runs before any Start,
        // so the name is set in time.
        name = "Player";
        Health= MaxHealth;
        dead.action += Dead;
        playerMove = GetComponent<PlayerMove>();
        EndPanel=Resources.Load<GameObject>("EndPanel");
    }
    void Start()
    {
        Canvas = GameObject.Find("Canvas");
    }

    void Update()
    {
       // OVER makes the event fire only once; a MaxHealth of 0 fires it on the first frame.
       if(Health<=0&&OVER==false)
        {
            OVER = true;
            dead.action?.Invoke();
        }
    }

    private void OnDisable()
    {
        dead.action -= Dead;
    }
    private void Dead()
    {
        Debug.Log("死亡了");
        if (EndPanel == null)
        {
            Debug.LogError("EndPanel resource not found!");
            return;
        }
        GameObject endpanel = Instantiate(EndPanel);
        playerMove.hight = PlayerMove.Hight.Stop;
        endpanel.transform.SetParent(Canvas.transform, false);
    }
}
