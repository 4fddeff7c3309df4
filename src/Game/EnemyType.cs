namespace Game
{
	/// <summary>
	/// The kinds of in-game events at the tower.
	/// </summary>
	public enum EnemyType
	{
		NONE = 0
	}
}
