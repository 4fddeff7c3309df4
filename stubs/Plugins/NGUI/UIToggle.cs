// Stand-in for NGUI's UIToggle: holds whether it is checked, and whether it starts so.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;

	public bool startsActive;
}
