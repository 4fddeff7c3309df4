namespace Items
{
	/// <summary>
	/// A power-up. An instant one is used the moment it is picked and gets no button.
	/// </summary>
	public class UiConstants : Social.BaseEntry
	{
		/// <summary>
		/// Appended to a power-up's name for its button's resource key.
		/// </summary>
		public const string _BUTTON = "_BUTTON";

		public UiConstants(string id, bool instant) : base(id)
		{
			this.instant = instant;
		}

		public bool instant { get; private set; }
	}
}
