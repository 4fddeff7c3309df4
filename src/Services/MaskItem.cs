namespace Services {
	/// <summary>
	/// A mask of the wardrobe.
	/// </summary>
	public class MaskItem : ShopItem {
		public MaskItem(string varName, string id) : base(varName, id) {
		}

		/// <summary>
		/// Worn in front of the hat rather than behind it.
		/// </summary>
		public bool inFrontOfHat { get; private set; }
	}
}
