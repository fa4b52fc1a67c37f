/*
 * Shared behaviour for every enemy type: vertical bobbing around _initialPosition, trigger
 * reactions and a death sequence. A Bubble kills it when the bubble's name matches the enemy's or
 * is "P", which credits score, MP and combo through BattleManager. Touching the player also kills
 * it, deals its attack damage and resets the combo, and reaching a wall destroys it and resets the
 * combo. A death is flagged in the trigger and carried out on the next Update. Subclasses set the
 * name, speed and lane in Start.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int blood;
    public Animator animator;
    public SpriteRenderer SR;
    public BattleManager battleManager;
    public Rigidbody2D rb;
    public Collider2D self_collider;

    public float amplitude = 0.2f;
    public float frequency = 10;
    public float normalspeed = 1;
    public int score;
    public int attack;
    protected Vector3 _initialPosition;
    bool dead = false;
    bool dead_move = false;
    Color _color;
    private void Awake()
    {
        // The fade target keeps the sprite's RGB with alpha 0, so DOColor fades it out without
        // changing hue.
        _color.r = this.gameObject.GetComponent<SpriteRenderer>().color.r;
        _color.g = this.gameObject.GetComponent<SpriteRenderer>().color.g;
        _color.b = this.gameObject.GetComponent<SpriteRenderer>().color.b;
        _color.a= 0f;
    }
    private void OnEnable()
    {

    }
    private void Update()
    {
        // dead is cleared at once, so the fling, fade and delayed destroy run only once per death.
        if (dead)
        {
            
            transform.GetChild(0).gameObject.SetActive(true);
            // Integer Random.Range excludes the upper bound: the speeds are 3 to 5, and the
            // direction is -1 or 1.
            float ex_v_x=Random.Range(3,6);
            float ex_v_y = Random.Range(3, 6);
            float direction = Random.Range(0,2)*2-1;
            rb.velocity = new Vector2(ex_v_x, ex_v_y*direction);
            dead = false;
            gameObject.GetComponent<Collider2D>().enabled = false;
            StartCoroutine(Dispear());
            gameObject.GetComponent<SpriteRenderer>().DOColor(_color,0.8f);
        }
     
        // dead_move stops the bobbing, which would otherwise overwrite the y movement from the
        // fling velocity.
        if (!dead_move)
        {
            float newY = _initialPosition.y + amplitude * Mathf.Sin(Time.time * frequency);
            transform.position = new Vector3(transform.position.x, newY, transform.position.z);
        }
       
    }
    void Attack()
    {
        battleManager.Player.Health -= attack;
        // The health bar and text are redrawn here because health is changed directly on the
        // field.
        battleManager.health_slider.gameObject.transform.localScale = new Vector2((float)battleManager.Player.Health / battleManager.Player.MaxHealth, 1);
        battleManager.health_text.text = battleManager.Player.Health.ToString();

        battleManager.attack_times = 0;
        battleManager.number.sprite = battleManager.number_list[0];
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bubble" )
        {
            if (collision.gameObject.name == gameObject.name || collision.gameObject.name == "P")
            {
                Debug.Log("泡泡");
                battleManager.EnemyBeAttcked(score);
                dead = true;
                dead_move = true;
                // Type bonus: the enemy named "2" restores one health, and "4" adds one MP point
                // on top of the point EnemyBeAttcked already added through PlayerMpUp.
                switch (gameObject.name)
                {
                    case "2":
                        battleManager.Player.Health++;
                        break;
                    case "4":
                        battleManager.Mp_value+=1;
                        break;
                    default:
                        break;
                }
            }

            
        }
        if (collision.gameObject.tag == "Player")
        {
            dead = true;
            dead_move = true;   
            Attack();
        }
        // Reaching a wall ends the combo the same way Attack does.
        if (collision.gameObject.tag == "Wall")
        {
            Destroy(this.gameObject);
            battleManager.attack_times = 0;
            battleManager.number.sprite = battleManager.number_list[0];
        }
    }
    IEnumerator Dispear()
    {
        yield return new WaitForSeconds(0.8f);
        Destroy(this.gameObject);
    }
}
