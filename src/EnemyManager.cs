/// <summary>
/// The in-game event at the tower, if one runs.
/// </summary>
public class EnemyManager : Singleton<EnemyManager>
{
	public InGameEvent currentEnemy;

	public bool HasActiveEnemies()
	{
		return currentEnemy != null;
	}
}
