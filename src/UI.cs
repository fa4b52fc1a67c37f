/*
 * Starts the game scene paused, with the player set to Stop and the tips panel open. Closing the
 * tips resumes time and lets the player move. Hovering any object tagged Button raises the shared
 * MouseEnter event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI : MonoBehaviour, IPointerEnterHandler
{
    public GameObject Tips;//用于存储提示面板物体
    public EventSO MouseEnter;//存储用于鼠标进入选项时触发的事件SO
    public PlayerMove playerMove;
    public bool start;//该字段用于说明该场景游戏已经开始
    public Button cancle_tution;//用于存储关闭游戏提示面板的按钮
    private void Start()
    {
        cancle_tution.onClick.AddListener(TutionCancle);//向close_button添加方法
        // This lookup relies on the name "Player", which PlayerCondition gives its own object in
        // OnEnable.
        playerMove = GameObject.Find("Player").GetComponent<PlayerMove>();//获得角色的角色移动脚本
        Tips = GameObject.Find("Tips");//获得提示面板物体
        playerMove.hight = PlayerMove.Hight.Stop;//角色无法移动
        start = false;//进入场景时游戏场景尚未开始
        Time.timeScale = 0;//游戏暂停
    }
    public void OnPointerEnter(PointerEventData eventData)//当鼠标经过触发对象时O父调用
    {
        if (eventData.pointerEnter.tag == "Button")//当经过物体的标签为Button时
        {
            MouseEnter.action?.Invoke();//触发鼠标进入事件

        }
    }
    void TutionCancle()//当按下closebutton时
    {
        Time.timeScale = 1;//游戏继续
        Tips.SetActive(false);//关闭UI物体
        // Down is the state PlayerMove gives the player in its Start, so the next Space press
        // moves the player up.
        playerMove.hight = PlayerMove.Hight.Down;//允许移动
        start= true;//游戏已经不是第一次加载了
    }
}
