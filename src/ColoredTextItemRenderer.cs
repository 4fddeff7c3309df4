/*
 * Text menu row that lets the base renderer set the label text, then tints that label with the
 * color held by a ColoredMenuTextItem entry.
 */
using UnityEngine;

using Social;

public class ColoredTextItemRenderer : TextItemRenderer {
	public ColoredTextItemRenderer () {}
	public override void SetData (BaseEntry item)
	{
		this._menuItem = item;
		base.SetData (item);
		this._label.color = this.coloredTextItem.color;
	}
	
	private ColoredMenuTextItem coloredTextItem {
		get {
			return this._menuItem as ColoredMenuTextItem;
		}
	}
}
