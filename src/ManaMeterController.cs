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
		GetComponentInChildren<UILabel>().text = value.ToString();
	}
}
