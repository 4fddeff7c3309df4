using LitJson;

/// <summary>
/// The player's account as the RalmeTor SDK describes it in JSON.
/// </summary>
public class AccountData
{
	public long ID;

	/// <summary>
	/// Null when the JSON is empty or holds no ID, as when nobody is signed in.
	/// </summary>
	public static AccountData parse(string json)
	{
		if (string.IsNullOrEmpty(json))
		{
			return null;
		}
		JsonData data = JsonMapper.ToObject(json);
		if (!data.IsObject || !data.ContainsKey("ID"))
		{
			return null;
		}
		return new AccountData { ID = long.Parse(data["ID"].ToString()) };
	}
}
