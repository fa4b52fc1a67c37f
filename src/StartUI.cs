using UnityEngine;
using UnityEngine.EventSystems;

public class StartUI : MonoBehaviour, IPointerEnterHandler
{
    public EventSO MouseEnter;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Only objects tagged "Button" raise the event. The log runs on every pointer enter.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (eventData.pointerEnter.tag == "Button")
        {
            MouseEnter.action?.Invoke();
        }
        Debug.Log("鼠标进入");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
