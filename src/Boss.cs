/*
 * Boss health and hit reaction. Shortage subtracts the damage, sets the animator's behit flag and
 * shrinks the progress bar in proportion to the health left. When health reaches zero it destroys
 * the bar and slot, sets the skill to Stop and starts a DOTween colour tween on the sprite. One
 * second later it destroys the boss, sets is_win and drops player health to 0.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss : MonoBehaviour
{
    [SerializeField]
    EnemyCreater enemy_creator;
    [SerializeField]
    BattleManager battleManager;
    public enum SkillEnum
    {
        Stop,
        Hello,
        Add,
        Stay,
    }
    public SpriteRenderer progress;
    Color _color;
    GameObject _player;

    public float boss_hp;
    public float max_boss_hp;

    float init_scale_x;
    public Animation short_animator;
    public GameObject slot;

    public Animator anim;
    public SkillEnum skill;
    private void SkillEffect(int index)
    {
    }
    private void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        // The full bar width is captured once, so later scaling is relative to it: 30 of 60 hp
        // draws half of init_scale_x.
        init_scale_x = progress.transform.localScale.x;
        boss_hp = max_boss_hp;
    }
    public void Shortage(int damage)
    {
        boss_hp -= damage;

        anim.SetBool("behit", true);
        // After the defeat branch destroys the bar and slot, Unity's null check on them fails, so
        // later hits skip this block.
        if (progress != null && slot != null)
        {
            if (boss_hp <= 0)
            {
                Destroy(progress.gameObject);
                Destroy(slot);
                skill = SkillEnum.Stop;

                gameObject.GetComponent<SpriteRenderer>().DOColor(_color, 0.8f);
                StartCoroutine(Dispear());
                return;
            }
            progress.transform.localScale = new Vector2(init_scale_x * (boss_hp / max_boss_hp), progress.transform.localScale.y);

        }
    }
    IEnumerator Dispear()
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
        // is_win is set before player health drops to 0, so any zero-health check that reads
        // is_win sees the win.
        battleManager.is_win = true;
        battleManager.Player.Health = 0;
    }





}
