using UnityEngine;

/// <summary>
/// The mana meter's fill: the mana held.
/// </summary>
public class ManaMeterController : MonoBehaviour
{
	public int mana;

	public void SetMana(int value)
	{
		mana = value;
		// The meter is told while it is hidden too.
		GetComponentsInChildren<UILabel>(true)[0].text = value.ToString();
	}
}
