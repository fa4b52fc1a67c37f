using UnityEngine;

public class BackgroundMove : MonoBehaviour
{
    public float speed = 1;
    // Àı¹İ ÀÌµ¿ ÈÄ »ı¼ºÇÒ ÇÁ¸®ÆÕ
    public BackgroundMove next;
    public float minX; // ÈÄ¸·ÀÌ mimX À§Ä¡¿¡ µµ´Ş ½Ã »ı¼º
    public BattleManager battleManager;
    private float screen_Half_x;
    public bool is_instantiate;
    // Start is called before the first frame update
    void Start()
    {
        // Reset on start so each new piece can spawn once.
        is_instantiate = false;
        screen_Half_x = Screen.width * 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // ¿ŞÂÊÀ¸·Î ÀÌµ¿ÇÏ´Ù°¡ -minX À§Ä¡¸¦ ³Ñ¾î°¡¸é ÀÚ±â ÀÚ½Å »èÁ¦
        if (transform.localPosition.x <= -27.1f)
        {
            Destroy(gameObject);
        }

        // -9.32(»ı¼º ±âÁØÁ¡)À§Ä¡¸¦ ³Ñ¾î°¡¸é ÀÚ±â ÀÚ½ÅÀ» º¹Á¦
        if (transform.localPosition.x <= -9.32f && !is_instantiate)
        {
            // The flag is set before spawning so each piece spawns its successor only once, even
            // though it stays past the threshold for many frames.
            is_instantiate = true;
            Instantiate(next, new Vector2(25.15f, transform.position.y), next.transform.rotation, transform.parent);
        }

        // Speed is in units per second.
        transform.Translate(Vector3.left * Time.deltaTime * speed);
    }
}
