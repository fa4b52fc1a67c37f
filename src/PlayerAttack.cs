/*
 * Turns direction keys into combo input for BattleManager. Each press appends a letter to
 * moves_wapon and attack_text, raises card_manager.instantiate_count, spawns one card while the
 * count is at most 3, and switches the animator to that key's pose. While PlayerMove is in
 * DropDead, every direction records P instead, and in Stop no keys are read. The R key clears the
 * combo through BattleManager.MoveClear and zeroes the card count, and a countdown sets IDLE after
 * a quiet spell.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
/// <summary>
/// 这是攻击脚本，包含键盘键码的监听按键释放积奏的功能
/// </summary>
public class PlayerAttack : MonoBehaviour
{
    public List<GameObject> card_gameobject = new List<GameObject>();//这是一个存储游戏对象的列表，意味着可以存储很多被点击之后的卡片
    public BattleManager battleManager;//介绍战斗管理器
    public PlayerMove playerMove;
    public Animator anim;//继续获得角色的动画
    int count;
    /// <summary>
    /// Seconds left before IDLE is set; it starts at 1.5 and CountDownToIdle resets it to 1.
    /// </summary>
    float cold_time = 1.5f;
    void Awake()
    {
        anim=GetComponent<Animator>();
        battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        playerMove = GetComponent<PlayerMove>();
    }
    /// <summary>
    /// 关闭所有的动画开关，这样子下次才可以另外开启
    /// </summary>
    public void resetbool()
    {
        // Every flag, IDLE included, is cleared before one is set, so the animator never sees two
        // pose flags at once.
        anim.SetBool("Q", false);
        anim.SetBool("R", false);
        anim.SetBool("W", false);
        anim.SetBool("E", false);
        anim.SetBool("IDLE", false);
    }
    // Update is called once per frame
    void Update()
    {
        // This runs before the Stop check, so the idle countdown keeps going while input is
        // blocked.
        CountDownToIdle();
        if(playerMove.hight == PlayerMove.Hight.Stop)
        {
            return;
        }
        // Each key block is a separate if, so keys pressed in the same frame each add a letter and
        // a count, in the order Q, W, E, R.
        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))//如果按键为A键或方向左键时
        {
            if (playerMove.hight != PlayerMove.Hight.DropDead)//当在地面上攻击时
            {
                battleManager.moves_wapon.Add("Q");//战斗管理器的招式列表添加Q，当使用com时会使用该列表中的元素进行匹配确定施放的技能
                battleManager.attack_text.text += "Q";//该字段用于显示所施放的连击组合
            }
            else
            {
                battleManager.moves_wapon.Add("P");
                battleManager.attack_text.text += "P";
            }
            // The count rises on every press, but only presses that bring it to 3 or below spawn a
            // card. Example: pressing A, W, D, S spawns cards[0], cards[1] and cards[2], and the S
            // press spawns nothing with the count at 4.
            battleManager.card_manager.instantiate_count++;
            if (battleManager.card_manager.instantiate_count <= 3)//当生成的卡片总量小于等于3张时
            {
                Instantiate(battleManager.card_manager.cards[0]);//生成第一张卡片
            }
            resetbool();
            anim.SetBool("Q", true);//开启Q的招架动画
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))//如果按键为W键或方向上键时
        {
            if (playerMove.hight != PlayerMove.Hight.DropDead)
            {
                battleManager.moves_wapon.Add("W");
                battleManager.attack_text.text += "W";
            }
            else
            {
                battleManager.moves_wapon.Add("P");
                battleManager.attack_text.text += "P";
            }   
            battleManager.card_manager.instantiate_count++;
            if (battleManager.card_manager.instantiate_count <= 3)
            {
                Instantiate(battleManager.card_manager.cards[1]);
            }
            resetbool();
            anim.SetBool("W", true);
        }

        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))//如果按键为D键或方向右键时
        {
            if (playerMove.hight != PlayerMove.Hight.DropDead)
            {
                battleManager.moves_wapon.Add("E");
                battleManager.attack_text.text += "E";
            }
            else
            {
                battleManager.moves_wapon.Add("P");
                battleManager.attack_text.text += "P";
            }
            battleManager.card_manager.instantiate_count++;
            if (battleManager.card_manager.instantiate_count <= 3)
            {
                Instantiate(battleManager.card_manager.cards[2]);
            }
            resetbool();
            anim.SetBool("E", true);
        }
        // The down key records R, not S; the separate letter R key below clears the combo instead.
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))//如果按键为S键或方向下键时
        {
            if (playerMove.hight != PlayerMove.Hight.DropDead)
            {
                battleManager.moves_wapon.Add("R");
                battleManager.attack_text.text += "R";
            }
            else
            {
                battleManager.moves_wapon.Add("P");
                battleManager.attack_text.text += "P";
            }
            battleManager.card_manager.instantiate_count++;
            if (battleManager.card_manager.instantiate_count <= 3)
            {
                Instantiate(battleManager.card_manager.cards[3]);
            }
            resetbool();
            anim.SetBool("R", true);
        }
        // This is the letter R key, not an arrow: it clears the combo and resets the count, so the
        // next three presses spawn cards again.
        if (Input.GetKeyDown(KeyCode.R))
        {
            battleManager.MoveClear();
            battleManager.card_manager.instantiate_count = 0;
        }
    }
    void CountDownToIdle()//在一段时间没有按下方向键后切换回IDLE动画
    {
        cold_time -= Time.deltaTime;
        // Only the four arrow keys restart the countdown; W, A, S and D presses leave it running.
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow)|| Input.GetKeyDown(KeyCode.DownArrow))
        {
            cold_time = 1;
        }
        // IDLE stays set until resetbool clears it on the next direction press.
        if (cold_time < 0)
        {
            anim.SetBool("IDLE", true);
        }
    }
}
