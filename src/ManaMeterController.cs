using UnityEngine;

/// <summary>
/// The mana meter's label: it shows the mana held.
/// </summary>
public class ManaMeterController : MonoBehaviour
{
	public void SetMana(int value)
	{
		// The meter is told while it is hidden too.
		GetComponentsInChildren<UILabel>(true)[0].text = value.ToString();
	}
}
