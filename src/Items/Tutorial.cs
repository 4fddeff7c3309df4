using System.Collections.Generic;
using Social;

namespace Items
{
	/// <summary>
	/// A tutorial: ready to run when all its conditions are met; its effects set the variables it
	/// starts from.
	/// </summary>
	public class Tutorial : ProgressItem
	{
		private List<LevelEffect> _effects;

		/// <summary>
		/// Whether the mana meter shows while the tutorial runs.
		/// </summary>
		public bool manaEnabled;

		/// <summary>
		/// Whether the undo button shows while the tutorial runs.
		/// </summary>
		public bool undosEnabled;

		public Tutorial(string id, List<Condition> conditions, List<LevelEffect> effects = null) : base(id, true)
		{
			_effects = effects;
			foreach (Condition condition in conditions)
			{
				AddTarget(condition);
			}
		}

		public List<LevelEffect> effects
		{
			get { return _effects; }
		}
	}
}
