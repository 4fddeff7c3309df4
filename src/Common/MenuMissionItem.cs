using Social;

namespace Common
{
	/// <summary>
	/// A world card's entry for a mission, by its variable; its id names the renderer prefab.
	/// </summary>
	public class MenuMissionItem : BaseEntry
	{
		public MenuMissionItem(string varName, string id) : base(id)
		{
			this.varName = varName;
		}

		public string varName { get; private set; }
	}
}
