/*
 * Spawns four translucent LINE_ANIMATED children at 90, 45, 0 and -45 degrees, then pulses their
 * alpha together each frame.
 */
using UnityEngine;
using System.Collections;

public class Rainbow : MonoBehaviour
{
    ArrayList _lines;
    void Start()
    {
        _lines = new ArrayList();
        for (int i = 0; i < 4; i++)
        {
            GameObject line = Singleton<ResourceManager>.Instance.InstantiateByName(Constants.LINE_ANIMATED, gameObject.transform.position, gameObject);
            line.transform.localRotation = Quaternion.Euler(0, 0, -45 * i + 90);
            line.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.7f);
            _lines.Add(line);
        }
    }

    void Update()
    {
        float pct;
        foreach (GameObject line in _lines)
        {
            // The sine maps to 0..1, then to alpha 0.6..0.8, repeating every 2π/1.5 ≈ 4.2 seconds.
            pct = (Mathf.Sin(Time.time * 1.5f) + 1) / 2;
            pct = 0.6f + pct * 0.2f;
            line.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, pct);
        }
    }
}
