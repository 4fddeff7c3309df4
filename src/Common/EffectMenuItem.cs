using Social;

namespace Common
{
	/// <summary>
	/// A locked world card's entry for an effect of the level that unlocks it; unlocked tells whether
	/// the world is open yet.
	/// </summary>
	public class EffectMenuItem : BaseEntry
	{
		public EffectMenuItem(string varName, string id) : base(id)
		{
		}

		public bool unlocked;
	}
}
