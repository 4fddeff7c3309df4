namespace Services {
	/// <summary>
	/// An outfit of the wardrobe.
	/// </summary>
	public class OutfitItem : ShopItem {
		public OutfitItem(string varName, string id) : base(varName, id) {
		}
	}
}
