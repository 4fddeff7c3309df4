// Stand-in for tk2d's sprite collection: named only; nothing is drawn.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
