/*
 * Plays one of three audio sources whenever its matching event asset fires: the player attack,
 * rupture and mouse-enter events. Handlers are added in Start and removed in OnDestroy, so the
 * event assets hold no delegate to a destroyed object.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{
    public AudioSource Player;
    public AudioSource Bubble;
    public AudioSource MousePlay;


    public EventSO PlayerAttack;
    public EventSO PlayerDamage;
    public EventSO MouseEnter;
    public EventSO Rupture;
    void Start()
    {
        PlayerAttack.action += A_PlayerAttack;
        Rupture.action += A_Rupture;
        MouseEnter.action += A_Mouse;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnDestroy()
    {
        PlayerAttack.action -= A_PlayerAttack;
        Rupture.action -= A_Rupture;
        MouseEnter.action -= A_Mouse;
    }
    void A_PlayerAttack()
    {
        Player.Play();
    }
    void A_Rupture()
    {
        Bubble.Play();
    }
    void A_Mouse()
    {
        MousePlay.Play();
    }
}
