/*
 * Enemy type named "0". It finds the BattleManager, moves left at normalspeed and picks the upper
 * or lower lane at random.
 */
using UnityEngine;

public class Enemy1 : Enemy
{

    void Start()
    {
        gameObject.name = "0";
        battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector3(-normalspeed, 0, 0);

        int i = Random.Range(0, 2);
        // Random.Range(0, 2) gives 0 or 1, an even lane chance. _initialPosition is stored
        // afterwards so bobbing centres on the chosen lane.
        transform.position = i == 0 ? new Vector3(transform.position.x, PlayerMove.up_position.y, 0) : new Vector3(transform.position.x, PlayerMove.down_position.y, 0);
        _initialPosition = transform.position;

    }
}
