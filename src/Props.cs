using Social;
using UnityEngine;

/// <summary>
/// A power-up's icon at the start of a run, showing how many the player holds.
/// </summary>
public class Props : MonoBehaviour
{
	private const float OUT_X = -200f;

	public VarPicker varPicker = new VarPicker();

	/// <summary>
	/// Shows the count held and returns it.
	/// </summary>
	public int UpdateCount()
	{
		int count = Singleton<VarManager>.Instance.GetVar<int>(varPicker.selected);
		GetComponentInChildren<UILabel>().text = count.ToString();
		return count;
	}

	public void MoveIn()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", 0f, "islocal", true, "time", 0.5f));
	}

	public void MoveOut()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", OUT_X, "islocal", true, "time", 0.5f));
	}
}
