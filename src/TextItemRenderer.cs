/*
 * Menu row whose _Init finds the child UILabel named "Label"; SetData then writes the entry's text
 * into it, so it relies on _Init having run first.
 */
using UnityEngine;

using Common;
using Social;

public class TextItemRenderer : MenuItemRenderer {
	public const string LABEL_NAME = "Label";

	public TextItemRenderer () {}
	
	protected UILabel _label;
	
	protected override void _Init ()
	{
		base._Init ();
		this._label = ObjectFinder.FindInChildrenByName<UILabel> (gameObject, LABEL_NAME);
	}
	
	public override void SetData (BaseEntry item)
	{
		this._menuItem = item;
		this._label.text = this.textItem.text;
	}
	
	private MenuPlaceholderItem textItem {
		get {
			return this._menuItem as MenuPlaceholderItem;
		}
	}
}
