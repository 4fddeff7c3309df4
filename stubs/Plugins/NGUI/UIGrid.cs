// Stand-in for NGUI's UIGrid: lays its children out; nothing is drawn, so it holds no layout.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
}
