/*
 * A Tutorial that adds nothing: id, conditions and effects pass straight to its base.
 */
using System.Collections.Generic;
using Social;

namespace Items
{
	public class MenuTutorial : Tutorial
	{
		public MenuTutorial(string id, List<Condition> conditions, List<LevelEffect> effects = null) : base(id, conditions, effects)
		{
		}
	}
}
