/*
 * Bobs the object around its starting height: y is the start y plus amplitude times sin(time ×
 * frequency), while x and z are left as they are.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{

    public float amplitude;
    public float frequency;
    protected Vector3 _initialPosition;

    void Start()
    {
        _initialPosition = transform.position;
    }
    void Update()
    {
        float newY = _initialPosition.y + amplitude * Mathf.Sin(Time.time * frequency);
        transform.position = new Vector3(transform.position.x, newY, transform.position.z);
    }
}
