/*
 * A consumables-category shop item whose purchase adds consumableAddition to EXTRO_POINTS, then
 * runs the base purchase handling.
 */
using UnityEngine;
using Social;

namespace Items
{
	public class ConsumableItem : PurchasableItem {
		public ConsumableItem(string varName, int price, string id) : base(varName, Constants.CONSUMABLES, price, Constants.CONSUMABLE_TYPE, id)
		{

		}

		public override void EffectPurchase ()
		{
			Singleton<VarManager>.Instance.AddToVar<int>(Constants.EXTRO_POINTS, this.consumableAddition);
			base.EffectPurchase ();
		}

	}
}
