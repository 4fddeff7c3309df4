using UnityEngine;
using Social;

namespace Items
{
	public class ConsumableItem : PurchasableItem {
		public ConsumableItem(string n, int price, string pick) : base(n, Constants.CONSUMABLES, price, Constants.CONSUMABLE_TYPE, pick)
		{

		}

		/// <summary>
		/// Adds the bonus before the base purchase handling runs.
		/// </summary>
		public override void EffectPurchase ()
		{
			Singleton<VarManager>.Instance.AddToVar<int>(Constants.EXTRO_POINTS, this.consumableAddition);
			base.EffectPurchase ();
		}

	}
}
