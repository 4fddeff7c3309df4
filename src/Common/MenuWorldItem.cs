using Social;

namespace Common
{
	/// <summary>
	/// A world card's entry for a world; its id names the renderer prefab.
	/// </summary>
	public class MenuWorldItem : BaseEntry
	{
		public MenuWorldItem(string worldId, string id) : base(id)
		{
			this.worldId = worldId;
		}

		public string worldId { get; private set; }
	}
}
