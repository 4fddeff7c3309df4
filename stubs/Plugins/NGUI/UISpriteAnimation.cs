// Stand-in for NGUI's UISpriteAnimation: plays a sprite's frames; nothing is drawn, so it only
// starts over.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public void ResetToBeginning()
	{
	}
}
