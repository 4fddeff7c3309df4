using UnityEngine;

/// <summary>
/// An in-game event that comes at the tower, such as an enemy.
/// </summary>
public class InGameEvent : MonoBehaviour
{
}
