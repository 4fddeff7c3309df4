using System.Collections;
using LitJson;

/// <summary>
/// A ranking answer of the RalmeTor SDK in JSON: ErrCode 0 on success, OpCode the request (5 the top
/// list, 6 the player's own rank with MyAccount), RankList its rows; an error answer holds neither.
/// </summary>
public class RankResponse
{
	public int ErrCode;
	public int OpCode;
	public string MyAccount;
	public ArrayList RankList;

	public RankResponse(string json)
	{
		JsonData data = JsonMapper.ToObject(json);
		ErrCode = (int)data["ErrCode"];
		OpCode = (int)data["OpCode"];
		MyAccount = data.ContainsKey("MyAccount") ? (string)data["MyAccount"] : string.Empty;
		if (data.ContainsKey("RankList"))
		{
			RankList = new ArrayList();
			foreach (JsonData row in data["RankList"])
			{
				RankList.Add(new RankItem(row));
			}
		}
	}
}
