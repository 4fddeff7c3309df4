/// <summary>
/// Plain data holders for one leaderboard entry, with raw and formatted score, and for event names
/// linked to achievement progress or score reports.
/// </summary>
public class LeaderboardScore
{
    public long score;
    public string leaderboardId;
    public string userId;
    public string userName;
    public string formattedScore;
}

public struct ReportProgressEventStruct
{
    public string eventName;
    public string achievementId;
}

public struct ReportScoreEventStruct
{
    public string eventName;
    public string leaderBoardId;
    public string scoreVarName;
}
