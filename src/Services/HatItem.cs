namespace Services {
	/// <summary>
	/// A hat of the wardrobe.
	/// </summary>
	public class HatItem : ShopItem {
		public HatItem(string varName, string id) : base(varName, id) {
		}
	}
}
