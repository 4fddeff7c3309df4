namespace Items
{
	/// <summary>
	/// One level of the tower.
	/// </summary>
	public class TowerLevelData : Social.BaseEntry
	{
		public int height;
		public int points;
		public int bonus;

		public TowerLevelData(string id, int index, int height, int points, int bonus) : base(id)
		{
			this.height = height;
			this.points = points;
			this.bonus = bonus;
		}
	}
}
