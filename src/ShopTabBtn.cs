using UnityEngine;

/// <summary>
/// A tab of a bar: a click tells OnBtnClick the tab's index.
/// </summary>
public class ShopTabBtn : MonoBehaviour
{
	public delegate void TabClickHandler(int index);

	public event TabClickHandler OnBtnClick;

	public int index;

	void OnClick()
	{
		if (OnBtnClick != null)
		{
			OnBtnClick(index);
		}
	}
}
