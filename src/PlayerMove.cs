/*
 * Moves the player between two fixed spots when Space is pressed and records where it is in hight.
 * PlayerAttack and other scripts read hight to block or change input. Up and Down swap both the
 * state and the position, DropDead swaps only the position, and Stop ignores Space. Each frame the
 * cloud object is shown while Up and hidden while Down.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public Cloud cloud;
    public enum Hight{ Up,Down,DropDead,Stop}//角色位置状态的枚举
    /// <summary>
    /// These positions are shared by every instance; both spots sit at x -6.5, so a swap only
    /// changes y between 0 and -1.8.
    /// </summary>
    public static Vector2 up_position=new Vector2(-6.5f,0);//存储角色上方的位置
    public static Vector2 down_position = new Vector2(-6.5f, -1.8f);//存储角色下方的位置
    Vector2 object_position;//该变量用于存储每次角色位置的变化，通过改变object_position完成角色切换位置

    public Animator anim;//存储角色动画

    public PlayerAttack playerAttack;

    public Hight hight;//存储角色状态的实例
    float cold_time = 1;
    // Start is called before the first frame update
    void Start()
    {
        cloud=GameObject.Find("cloud").GetComponent<Cloud>();
        anim = GetComponent<Animator>();//获得角色动画
        hight = Hight.Down;//角色初始位置为地面
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space)&&hight!=Hight.Stop)//如果按键为空格键
        {
            anim.SetBool("IDLE", true);//打开角色IDLE动画
            switch (hight)//针对不同角色状态进入对应分支
            {
                case PlayerMove.Hight.Up://如果为空中
                    hight = Hight.Down;//将角色状态变为地面
                    object_position = down_position;//使角色的位置变为地面
                    transform.position = object_position;//更新角色物体的位置信息
                    break;
                case PlayerMove.Hight.Down://如果为地面
                    hight = Hight.Up;//将角色状态变为空中
                    object_position = up_position;//使角色的位置变为空中
                    transform.position = object_position;//更新角色物体的位置信息
                    break;
                case PlayerMove.Hight.DropDead://如果为坠落状态
                    // This is an exact comparison against -1.8: from the lower spot the player
                    // jumps up, from anywhere else it goes to the lower spot, and hight stays
                    // DropDead.
                    if (transform.position.y == down_position.y)
                    {
                        object_position = up_position;
                    }
                    else
                    {
                        object_position = down_position;
                    }
                    transform.position = object_position;//更新角色物体的位置信息
                    break;
            }
        }
        // In DropDead or Stop neither branch runs, so the cloud keeps its last state.
        if (hight == Hight.Up)
        {
            cloud.gameObject.SetActive(true);
        }
        if (hight == Hight.Down)
        {
            cloud.gameObject.SetActive(false);
        }
    }
}
