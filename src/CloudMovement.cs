/*
 * Drifts the object along world x at speed units per second; when maxDriftDistance is positive,
 * movement ends once it is farther than that from its starting x.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour
{
    #region member variables
    public float speed;
    public float maxDriftDistance = -1;
    private float m_X;
    #endregion
    

    void Start()
    {
        m_X = gameObject.transform.position.x;
    }
    
    void Update()
    {
        Vector3 position = gameObject.transform.position;
        float deltaX = speed * Time.deltaTime;
        position.x += deltaX;
        gameObject.transform.position = position;
        
        if(maxDriftDistance > 0)
        {
            float distance = Mathf.Abs(m_X - position.x);
            if(distance > maxDriftDistance)
            {
                // Removes only this component, so the object stays where it stopped.
                Destroy(this);
            }
        }
    }
        
}
