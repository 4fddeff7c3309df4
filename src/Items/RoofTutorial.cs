/*
 * A Tutorial that adds nothing: id, conditions and effects pass straight to its base.
 */
using System.Collections.Generic;
using Social;

namespace Items
{
	public class RoofTutorial : Tutorial
	{
		public RoofTutorial(string id, List<Condition> conditions, List<LevelEffect> effects = null) : base(id, conditions, effects)
		{
		}
	}
}
