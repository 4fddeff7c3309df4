using System.Collections.Generic;
using Social;
using Tasks;
using Text;
using UnityEngine;

/// <summary>
/// Opens, counts and closes the popups of the scene by id, the last opened on top, and shows the
/// dialog of the PopupType a NamedEvent of StringTable.NI() asks for until DIALOG_CLOSED; a
/// REFRESH_DAILY_TASK opens its dialog anew.
/// </summary>
public class PopupManager : Singleton<PopupManager>
{
	/// <summary>
	/// The scene's popups and dialogs, inactive: a popup is found by its name, its id; a dialog by
	/// the name of its PopupType.
	/// </summary>
	public GameObject[] popups = new GameObject[0];

	private List<GameObject> _openPopups = new List<GameObject>();

	private Dialog _openDialog;

	public int openPopupCount
	{
		get { return _openPopups.Count; }
	}

	void Awake()
	{
		EventManager.Instance.AddEventListener(StringTable.NI(), _HandleOpenDialog);
		EventManager.Instance.AddEventListener(GameEvent.REFRESH_DAILY_TASK, _HandleOpenDialog);
		EventManager.Instance.AddEventListener(EventManager.DIALOG_CLOSED, _HandleDialogClosed);
	}

	void OnDestroy()
	{
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(StringTable.NI(), _HandleOpenDialog);
			EventManager.Instance.RemoveEventListener(GameEvent.REFRESH_DAILY_TASK, _HandleOpenDialog);
			EventManager.Instance.RemoveEventListener(EventManager.DIALOG_CLOSED, _HandleDialogClosed);
		}
	}

	/// <summary>
	/// Opens a copy of the popup on top of the open ones, or alone when closeOthers is set.
	/// </summary>
	public void openPopup(string popupId, bool closeOthers = true)
	{
		GameObject template = _Find(popupId);
		if (template == null)
		{
			NELogger.LogWarning("No popup " + popupId);
			return;
		}
		while (closeOthers && _openPopups.Count > 0)
		{
			_CloseTopPopup();
		}
		EventManager.Instance.DispatchEvent(new GameEventName(GameEventName.OPEN, popupId, closeOthers));
		GameObject popup = NGUITools.AddChild(template.transform.parent == null ? null : template.transform.parent.gameObject, template);
		_openPopups.Add(popup);
		popup.SetActive(true);
		NELogger.Log("Popup " + popupId + " opened, " + openPopupCount + " open");
		BasePopup basePopup = popup.GetComponent<BasePopup>();
		if (basePopup != null)
		{
			basePopup.HandlePopupOpened();
		}
	}

	public void ClosePopup(GameObject popup)
	{
		if (!_openPopups.Remove(popup))
		{
			return;
		}
		EventManager.Instance.DispatchEvent(new GameEventName(GameEventName.CLOSE, popup.name, false));
		BasePopup basePopup = popup.GetComponent<BasePopup>();
		if (basePopup != null)
		{
			basePopup.HandlePopupClose();
		}
		popup.SetActive(false);
		Destroy(popup);
		NELogger.Log("Popup " + popup.name + " closed, " + openPopupCount + " open");
		EventManager.Instance.DispatchEvent(new GameEventName(GameEventName.CLOSED, popup.name, false));
	}

	public void _CloseTopPopup()
	{
		if (_openPopups.Count > 0)
		{
			ClosePopup(_openPopups[_openPopups.Count - 1]);
		}
	}

	private GameObject _Find(string name)
	{
		foreach (GameObject popup in popups)
		{
			if (popup != null && popup.name == name)
			{
				return popup;
			}
		}
		return null;
	}

	private void _HandleOpenDialog(EventData e)
	{
		GameObject dialog = _Find(((PopupType)e.data).ToString());
		if (dialog == null)
		{
			NELogger.LogWarning("No dialog " + e.data);
			return;
		}
		_HandleDialogClosed(null);
		dialog.SetActive(true);
		_openDialog = dialog.GetComponent<Dialog>();
		NELogger.Log("Dialog " + dialog.name + " opened");
		_openDialog.Open();
	}

	private void _HandleDialogClosed(EventData e)
	{
		if (_openDialog == null)
		{
			return;
		}
		Dialog dialog = _openDialog;
		_openDialog = null;
		dialog.Close();
		dialog.gameObject.SetActive(false);
		NELogger.Log("Dialog " + dialog.name + " closed");
	}
}
