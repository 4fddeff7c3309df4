/*
 * Badge whose count setter updates the label text and shows the sprite and label only when the
 * count is above 0. _Init finds the first child UISprite and UILabel. Subclasses extend _Init and
 * Cleanup.
 */
using UnityEngine;

using Social;

public class UINotificationIcon : MonoBehaviour, ICleanable {
	private int _count;
	public int count {
		get {
			return this._count;
		}
		set {
			this._count = value;
			this._UpdateCount ();
		}
	}
	
	private GameObject _icon;
	private UILabel _countLabel;
	
	void Start () {
		this._Init ();
	}
	
	void OnDestroy () {
		this.Cleanup ();
	}

	protected virtual void _Init () {
		this._icon = this.gameObject.GetComponentInChildren<UISprite>().gameObject;
		this._countLabel = this.gameObject.GetComponentInChildren<UILabel>();
		// Starting at 0 hides the badge until a subclass sets a count.
		this.count = 0;
	}

	public virtual void Cleanup () {

	}

	private void _UpdateCount () {
		this._countLabel.text = this.count.ToString();
		this._icon.SetActive(count > 0);
		this._countLabel.gameObject.SetActive(count > 0);
		NELogger.Log(this.name + " count " + this.count);
	}
}
