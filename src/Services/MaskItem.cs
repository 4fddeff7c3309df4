namespace Services {
	/// <summary>
	/// A mask of the wardrobe.
	/// </summary>
	public class MaskItem : ShopItem {
		public MaskItem(string varName, string id) : base(varName, id) {
		}
	}
}
