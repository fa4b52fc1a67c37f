/*
 * A projectile launched from the player's position at a fixed horizontal speed. Its object name
 * comes from self_name, so enemies can match it against their own names. On touching a Wall or
 * Enemy it shakes the camera, destroys itself and raises the Rupture event. It damages the boss
 * only if the enemy it hit carries its own name.
 */
using DG.Tweening;
using UnityEngine;

public class Bubble : MonoBehaviour
{
    [HideInInspector]
    public Rigidbody2D bubble_rb;
    public float speed;
    public string self_name;
    public PlayerCondition player_condition;
    GameObject player;
    public EventSO Rupture;

    public int damage=1;
    public Boss boss;
    public float shake_mount = 0.2f;
    void Awake()
    {
        gameObject.name = self_name;
        bubble_rb = GetComponent<Rigidbody2D>();
        // Velocity is set in Awake, so speed must already be set on the prefab; a negative value
        // sends the bubble left.
        bubble_rb.velocity = new Vector2(speed, 0);
        player = GameObject.Find("Player");
        transform.position = player.transform.position;
    }
    private void Start()
    {
        boss = GameObject.Find("Boss").GetComponent<Boss>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.transform.tag == "Wall" || collision.transform.tag == "Enemy")
        {
            Debug.Log(1);
            Camera.main.DOShakePosition(0.5f, shake_mount);
            Destroy(this.gameObject);
            Rupture.action?.Invoke();
            if (collision.transform.tag == "Enemy")
            {
                if (collision.gameObject.name == gameObject.name)
                {
                    if (boss != null)
                    {
                        boss.Shortage(damage);
                    }

                }
            }      
        }

    }
}
