/*
 * Places a card in a row at y 3.5 from the card count at spawn time, and removes it once that
 * count is cleared. A count of 1 gives x -0.5, a count of 2 gives x 1.5, and so on.
 */
using UnityEngine;

public class Card : MonoBehaviour
{
    public BattleManager battleManager;
    void Awake()
    {
        battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        gameObject.transform.position = new Vector2(-0.5f+(battleManager.card_manager.instantiate_count-1) * 2, 3.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (battleManager.card_manager.instantiate_count == 0)
        {
            Destroy(this.gameObject);
        }
    }
}
