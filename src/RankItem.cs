using LitJson;

/// <summary>
/// One row of a ranking the RalmeTor SDK answers.
/// </summary>
public class RankItem
{
	public string Name;
	public int Rank;
	public int Score;
	public string Account;

	public RankItem(JsonData data)
	{
		Name = (string)data["Name"];
		Rank = (int)data["Rank"];
		Score = (int)data["Score"];
		Account = (string)data["Account"];
	}
}
