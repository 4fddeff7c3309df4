/*
 * Shows a localized section label in a menu list and re-reads the text from the LanguageManager,
 * by the divider entry's languageID, whenever the language changes. It also reports the objects
 * that hold colliders.
 */
using UnityEngine;
using Common;
using Social;

public class DividerRenderer : MenuItemRenderer {

	protected UILabel _label;

	protected override void _Init ()
	{
		base._Init ();

		_label = ObjectFinder.FindInChildrenByName<UILabel> (gameObject, "Label");

		Singleton<EventManager>.Instance.AddEventListener (LanguageManager.CHANGED, _HandleLanguageChanged);

		ObjectFinder.AddFontChanger (gameObject);
	}

	/// <summary>
	/// The passed item is ignored. The label is refreshed from _menuItem, which MenuItemRenderer
	/// sets before calling SetData.
	/// </summary>
	public override void SetData (BaseEntry item)
	{
		_HandleLanguageChanged ();
	}

	protected override void _Cleanup ()
	{

		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener (LanguageManager.CHANGED, _HandleLanguageChanged);
		}

	}

	private void _HandleLanguageChanged(EventData e = null){
		_label.text = Singleton<LanguageManager>.Instance.GetById (divider.languageID);
	}

	protected DividerItem divider{
		get{
			return _menuItem as DividerItem;
		}
	}

	/// <summary>
	/// Returns one entry per Collider found on this object or its children, so an object with two
	/// colliders appears twice.
	/// </summary>
	public override GameObject[] GetColliderContainers (){
		Collider[] colliders = gameObject.GetComponentsInChildren<Collider> ();
		GameObject[] gameObjects = new GameObject[colliders.Length];

		for(int i = 0; i < colliders.Length; i++){
			gameObjects [i] = colliders [i].gameObject;
		}

		return gameObjects;
	}
}
