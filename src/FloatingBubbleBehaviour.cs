/*
 * Bobs the object around its starting local position. x swings by offsetFactorX with a period of
 * about 6.3 s, and y by offsetFactorY twice as fast; it uses real time, so time scale has no
 * effect.
 */
using UnityEngine;

public class FloatingBubbleBehaviour : MonoBehaviour
{
    public float offsetFactorX = 0.25f;
    public float offsetFactorY = 0.5f;
    private float random;

    private Vector3 initialPos;
    
    // Use this for initialization
    private void Start () {
        // With int arguments Random.Range returns 0 to 99, which gives each object its own phase.
        random = Random.Range(0, 100);
        initialPos = transform.localPosition;
    }

    // Update is called once per frame
    private void Update () {
        Vector3 diff = new Vector3();
        diff.x = Mathf.Sin(random + Time.realtimeSinceStartup * 1f) * offsetFactorX;
        diff.y = Mathf.Sin(random + Time.realtimeSinceStartup * 2f) * offsetFactorY;
        transform.localPosition = initialPos + diff;
    }
}
