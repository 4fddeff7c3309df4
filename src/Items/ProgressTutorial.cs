/*
 * A Tutorial that adds nothing: id, conditions and effects pass straight to its base unchanged.
 */
using System.Collections.Generic;
using Social;

namespace Items
{
	public class ProgressTutorial : Tutorial
	{
		public ProgressTutorial(string id, List<Condition> conditions, List<LevelEffect> effects = null) : base(id, conditions, effects)
		{
		}
	}
}
