// Stand-in for UnityEngine.SocialPlatforms: the types the game's leaderboard and achievement
// services name.
namespace UnityEngine.SocialPlatforms
{
	public enum UserScope
	{
		FriendsOnly
	}

	public enum TimeScope
	{
		AllTime
	}

	public interface IUserProfile
	{
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }

		void Authenticate(System.Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }

		long value { get; }

		string formattedValue { get; }
	}

	public interface IAchievement
	{
	}
}
