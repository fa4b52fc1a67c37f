/*
 * Central battle state: it spawns the player prefab, keeps the health UI, MP, level and
 * experience, the combo digit and the score, and turns three queued move entries into a weapon
 * spawn. Each frame Update joins the first three entries of moves_wapon into sum. A matching
 * recipe spawns its weapon and raises the playattack event, and MoveClear then empties the queue
 * and the card count. Enemies call EnemyBeAttcked when hit, which adds score, fills MP and raises
 * the combo. A full MP bar puts the player in the DropDead state for skill_time seconds.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BattleManager : MonoBehaviour
{
    [Header("玩家属性")]
    public PlayerCondition Player;
    public PlayerMaterial material;
    public static PlayerMove playerMove;
    public int MAX_EXP =10;
    public int LEVEL = 1;
    public int EXP;
    [SerializeField]
    GameObject player_prefab;

    public string sum;
    public float back_speed = 100f;
    public float Max_Mp_value = 10f;
    private float skill_time = 5;
    public float Mp_value;

    [Header("UI")]
    public SpriteRenderer health_slider;
    public TextMeshProUGUI attack_text;
    public TextMeshProUGUI health_text;
    public TextMeshProUGUI lv_text;
    public Score score;
    public SpriteRenderer MP_Slider;

    public SpriteRenderer number;
    public List<Sprite> number_list;

    [Header("物体/招式列表")]
    public List<GameObject> wepon_array;
    public List<string> moves_wapon;
    public List<GameObject> instantiate_array;
    public int attack_times;

    [SerializeField]
    EnemyCreater enemy_creator;

    public Audio audiomanager;
    public EventSO playattack;
    public Number card_manager;

    public bool is_win;
    void Awake()
    {
        // The lookups below search for an object named "Player", so one with that exact name must
        // exist when Awake runs.
        Instantiate(player_prefab);
        Player = GameObject.Find("Player").GetComponent<PlayerCondition>();
        material = GameObject.Find("Player").GetComponent<PlayerMaterial>();
    }  
    void Start()
    {
        playerMove= GameObject.Find("Player").GetComponent<PlayerMove>();
        health_text.text = Player.Health.ToString();
        // The bar width is the health fraction: 3 of 5 health gives an x scale of 0.6. The float
        // cast keeps the division fractional even if both values are integers.
        health_slider.gameObject.transform.localScale = new Vector2((float)Player.Health / Player.MaxHealth, 1);

        audiomanager = GameObject.Find("Audio").GetComponent<Audio>();

        LEVEL = 1;
        EXP = 0;
        Mp_value = 0;
        // Start overwrites the inspector values for level, experience and MP, so the MP cap in
        // play is 7 whatever the serialized field holds.
        Max_Mp_value = 7;
        playattack.action += Sparkle;
    }
    private void OnDestroy()
    {
        playattack.action -= Sparkle;
    }
    void Update()
    {
        

        // While the player is in DropDead the skill timer counts down. At zero the player returns
        // to the Down state at PlayerMove.down_position. PlayerMpUp resets skill_time to 5 the
        // next time this state is entered.
        if (playerMove.hight==PlayerMove.Hight.DropDead)
        {
            skill_time -= Time.deltaTime;
            if (skill_time <= 0)
            {
                playerMove.hight = PlayerMove.Hight.Down;
               playerMove.gameObject.transform.position = PlayerMove.down_position;
            }
        }



        // Only the first three queued entries are read, and MoveClear discards any extra ones
        // along with them. For example, entries Q, W, E build "QWE" and spawn wepon_array[0]. A
        // combination that matches no case spawns nothing but still clears the queue.
        if (moves_wapon.Count >= 3)
        {
            for (int i = 0; i < 3; i++) {
                sum += moves_wapon[i];
            }
            switch (sum)
            {
                case ("QWE"):
                    Instantiate(wepon_array[0]);
                    playattack.action?.Invoke();
                    break;
                case ("QQR"):
                    Instantiate(wepon_array[1]);
                    playattack.action?.Invoke();
                    break;
                case ("EWQ"):
                    Instantiate(wepon_array[2]);
                    playattack.action?.Invoke();
                    break;
                case ("EQW"):
                    Instantiate(wepon_array[3]);
                    playattack.action?.Invoke();
                    break;
                case ("WEQ"):
                    Instantiate(wepon_array[4]);
                    playattack.action?.Invoke();
                    break;
                case ("WWQ"):
                    Instantiate(wepon_array[5]);
                    playattack.action?.Invoke();
                    break;
                case ("PPP"):
                    Instantiate(wepon_array[6]);
                    playattack.action?.Invoke();
                    break;
            }
            // MoveClear also zeroes the card count, so every Card removes itself on its next
            // Update.
            MoveClear();
        }

    }
    public void MoveClear()
    {
        attack_text.text = "";
        sum = "";
        moves_wapon.Clear();
        card_manager.Clear();
    }
    public void PlayerBeAttcked()
    {
        Player.Health-=1;
    }
    public void EnemyBeAttcked(int Score)
    {
        
        // Score grows with the combo: an enemy worth 10, hit while attack_times is 2, adds 10 +
        // 2*30 = 70. The combo is read here before NumberAdd increments it.
        score.AddScore(Score + attack_times*30);
        PlayerMpUp();
        NumberAdd();
    }

    public void PlayerMpUp()
    {
        // No MP is gained while DropDead is active. The hit that reaches the cap (the 7th with a
        // cap of 7) restarts skill_time at 5, enters DropDead and empties MP, so the slider below
        // is drawn at 0.
        if (playerMove.hight != PlayerMove.Hight.DropDead)
        {
            Mp_value += 1;
            if (Mp_value >= Max_Mp_value)
            {
                skill_time = 5;
                playerMove.hight = PlayerMove.Hight.DropDead;
                Mp_value = 0;
            }
            MP_Slider.gameObject.transform.localScale = new Vector2(Mp_value / Max_Mp_value, 1);
        }
    }

    public void PlayerLevelUp()
    {
        // Experience rises by 2 per call, and the level only advances when EXP exactly equals
        // MAX_EXP. From 0/10, the fifth call reaches level 2 and doubles the cap to 20; EXP stays
        // at 10 and is not reset.
        EXP +=2;
        if (EXP == MAX_EXP)
        {
            MAX_EXP *= 2;
            LEVEL++;
        }
        lv_text.text = "LV:"+LEVEL.ToString() + " " + EXP.ToString() + "/" + MAX_EXP.ToString();
        

    }

    public void NumberAdd()
    {
        attack_times += 1;
        // Combo values of 9 and above all show number_list[9], so the list needs at least ten
        // sprites. Enemy resets the combo to number_list[0] when it touches the player or a wall.
        if (attack_times >= 9)
        {
            number.sprite = number_list[9];
        }
        else
        {
            number.sprite = number_list[attack_times];
        }     
    }
    private void Sparkle()
    {
        Debug.Log("发光");
        material.SetBrightIntensity();
        // Invoke finds SetBaseIntensity by its name string, so the brightened material returns to
        // base after one second only while that method keeps this name.
        Invoke("SetBaseIntensity", 1);
    }
    private void SetBaseIntensity()
    {
        material.SetBaseIntensity();
    }
  
}
