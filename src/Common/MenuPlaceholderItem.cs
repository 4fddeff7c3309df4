using Social;

namespace Common
{
	/// <summary>
	/// A menu entry that shows a text; its id names the renderer prefab.
	/// </summary>
	public class MenuPlaceholderItem : BaseEntry
	{
		public MenuPlaceholderItem(string text, string id) : base(id)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}
}
