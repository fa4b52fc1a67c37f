/*
 * Runs the intro sequence. After 3.5 seconds a coroutine destroys be_destory and enables input.
 * Update then shows the dialogue sprite once and steps through dialoague.texture2Ds on each click.
 * A click on the last sprite loads build scene 2 after half a second, and K skips straight to the
 * last sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 该脚本用于转场游戏场景的倒计时动画，已经跳转至游戏场景的操作
/// </summary>
public class TransScene : MonoBehaviour
{
    public Dialoague dialoague;//用于获得对话的图片信息SO
    public SpriteRenderer dialoague_texture;//用于获得spriteRender的组件
    public GameObject be_destory;//用于存储用于摧毁的物体
    public StartScene startScene;//用于存储StartScene脚本
    /// <summary>
    /// count starts at 0, so the first click shows index 1; before that, the renderer shows
    /// whatever sprite it already holds.
    /// </summary>
    int count;//用于计数，成为 图像列表的索引
    public bool active;//该字段用于判断是否激活阅读面板
    public bool active_success;//该字段用于判断进行激活操作
    private void Start()
    {
        StartCoroutine(DestoryOb());//延迟摧毁monster动画物体
    }
    private void Update()
    {
        if (active)//如果active为true
        {
            if (active_success)//如果满足激活面板操作的条件
            {
                dialoague_texture.gameObject.SetActive(true);//激活面板
                active_success = false;//重置active_success的值
            }
            if (Input.GetKeyDown(KeyCode.K))//当玩家按下k键时
            {
                count = dialoague.texture2Ds.Count-1;//快速跳转到列表的最后一张
                dialoague_texture.sprite = dialoague.texture2Ds[count];//变换图片
            }
            if(Input.GetMouseButtonDown(0))//当按下鼠标左键/移动端的滑动屏幕时
            {
                // Example with three sprites: clicks move count from 0 to 1 and then to 2, and the
                // third click, with count at 2, starts the transition.
                if (count >= dialoague.texture2Ds.Count - 1)//如果索引超过了列表的范围
                {
                    StartCoroutine(Trans());//跳转至游戏场景
                }
                else
                {
                    count++;//图片索引向下移动
                    dialoague_texture.sprite = dialoague.texture2Ds[count];//变更现存的图片
                }
            }
        }
    }
    IEnumerator Trans()//开启场景转换的协程
    {
        yield return new WaitForSeconds(0.5f);//暂停
        SceneManager.LoadScene(2, LoadSceneMode.Single);//跳转至游戏场景
    }
    IEnumerator DestoryOb()//该协程用于延时摧毁monster物体
    {
        yield return new WaitForSeconds(3.5f);//暂停
        Destroy(be_destory);//摧毁对象
        active = true;//大门已经打开
        active_success = true;
    }
}
