using Tasks;
using Text;

/// <summary>
/// The round's score rules.
/// </summary>
public class ScoreManager : Singleton<ScoreManager>
{
	/// <summary>
	/// A landmark passed behind the tower adds its reward to the round's score.
	/// </summary>
	public void AddScoreForBeyondBuilding(int reward)
	{
		VarManager.Instance.AddToVar<int>("score", reward);
	}

	/// <summary>
	/// The round's height becomes the world's best when it beats it; true then, the new best is
	/// marked for the results screen and its score record saved for the log server.
	/// </summary>
	public bool UpdateMaxScore()
	{
		string best = WorldManager.Instance.currentWorld.id + VariableName.MAX_DISTANCE;
		float height = VarManager.Instance.GetVar<float>(VarKey.DISTANCE);
		bool reached = height > VarManager.Instance.GetVar<float>(best);
		if (reached)
		{
			VarManager.Instance.SetVar<float>(best, height);
			VarManager.Instance.SetVar<float>(NEConstants.key_ToLogScore, VarManager.Instance.GetVar<int>("score"));
			LogUtil.Instance.SaveNewMaxScoreInfo();
		}
		VarManager.Instance.SetVar<float>(GameVariable.LEVEL_HIGHSCORE_REACHED, reached ? 1f : 0f);
		NELogger.Log("Round over: score " + VarManager.Instance.GetVar<int>("score") + ", height " + height + ", best " + VarManager.Instance.GetVar<float>(best) + (reached ? " (new best)" : string.Empty));
		return reached;
	}

	/// <summary>
	/// While the double-coin flag (StringTable.sg()) is on, the bonus activity starts for the next
	/// round.
	/// </summary>
	public void UpdateBonus()
	{
		if (VarManager.Instance.HasVar(StringTable.sg()) && VarManager.Instance.GetVar<bool>(StringTable.sg()))
		{
			EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.ACTIVITY_START));
		}
	}
}
