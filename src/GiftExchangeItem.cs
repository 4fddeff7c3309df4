/*
 * Exposes a UILabel, set in the editor, for content text.
 */
using UnityEngine;

public class GiftExchangeItem : MonoBehaviour {
	public GiftExchangeItem () {}

	public UILabel contentLabel;
}
