using Social;

namespace Common
{
	/// <summary>
	/// Met once the player's level, the sum of the levels reached in every world, is at least the one
	/// asked for.
	/// </summary>
	public class LevelCondition : Condition
	{
		private int _level;

		public LevelCondition(int level, string id = null) : base(id)
		{
			_level = level;
		}

		public override void Initialize(ProgressItem item)
		{
			base.Initialize(item);
			foreach (string worldName in WorldManager.Instance.worldNames)
			{
				EventManager.Instance.AddEventListener(worldName, _HandleLevelChange);
			}
			_HandleLevelChange(null);
		}

		private void _HandleLevelChange(EventData e)
		{
			_Report(WorldManager.Instance.sumOfWorldLevel >= _level);
		}
	}
}
