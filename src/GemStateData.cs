/// <summary>
/// Data of a brick's gem state: the gem's level, 0 (gold) to 3 (ruby).
/// </summary>
public class GemStateData
{
	public int level;

	public GemStateData(int level)
	{
		this.level = level;
	}
}
