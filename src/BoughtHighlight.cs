using UnityEngine;

/// <summary>
/// The highlight over an item just bought: its object shows.
/// </summary>
public class BoughtHighlight : MonoBehaviour
{
	public void ShowBoughtHighlight()
	{
		gameObject.SetActive(true);
		NELogger.Log("Bought highlight on " + name);
	}
}
