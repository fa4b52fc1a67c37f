/*
 * Enemy type named "2", the one whose kill restores one player health. It moves left at
 * normalspeed and takes a random lane as its bobbing centre.
 */
using UnityEngine;

public class Enemy3 : Enemy
{
    void Start()
    {
        gameObject.name = "2";
        battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector3(-normalspeed, 0, 0);
        int i = Random.Range(0, 2);
        transform.position = i == 0 ? new Vector3(transform.position.x, PlayerMove.up_position.y, 0) : new Vector3(transform.position.x, PlayerMove.down_position.y, 0);
        _initialPosition = transform.position;
    }
}
