namespace Items
{
	/// <summary>
	/// One level of the tower, by index.
	/// </summary>
	public class TowerLevelData : Social.BaseEntry
	{
		public int index;
		public int height;
		public int points;
		public int bonus;

		public TowerLevelData(string id, int index, int height, int points, int bonus) : base(id)
		{
			this.index = index;
			this.height = height;
			this.points = points;
			this.bonus = bonus;
		}
	}
}
