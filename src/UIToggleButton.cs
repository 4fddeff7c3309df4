using UnityEngine;

/// <summary>
/// A button that flips between selected and not on each click and tells OnSelectedChange.
/// </summary>
public class UIToggleButton : MonoBehaviour
{
	public delegate void SelectedChangeHandler(UIToggleButton button);

	public event SelectedChangeHandler OnSelectedChange;

	public bool selected;

	void OnClick()
	{
		selected = !selected;
		if (OnSelectedChange != null)
		{
			OnSelectedChange(this);
		}
	}
}
