/// <summary>
/// Finds the game's hidden resource names: each key stands for itself here.
/// </summary>
public static class NEResFinder
{
	public static string FindClass(string key)
	{
		return key;
	}

	public static string FindConstString(string key)
	{
		return key;
	}
}
