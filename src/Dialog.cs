using UnityEngine;

/// <summary>
/// A dialog of the scene, shown by PopupManager for its PopupType: Open when it is shown, Close when
/// a NamedEvent of EventManager.DIALOG_CLOSED hides it.
/// </summary>
public class Dialog : MonoBehaviour
{
	public virtual void Open()
	{
	}

	public virtual void Close()
	{
	}
}
