/*
 * Renders a world's leaderboard as a list of score rows built from prefabs. It shows a spinner
 * while friends-only, all-time scores load through LeaderboardManager. When the service is not an
 * IGameServiceAuth, or it has failed authentication or is unavailable, it shows fixed demo scores
 * plus the local player's best distance instead. An authentication result or a change to the MENU
 * state loads the scores again. Rows are sorted by score from high to low and padded to three. Up
 * to seven rows are shown. When the player ranks below them, the list shows the top three, a
 * separator row and three rows around the player.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

using System.Collections.Generic;

using Common;
using Social;
using Tasks;

public class LeaderboardRenderer : MenuItemRenderer
{
	public LeaderboardRenderer () {}

	/// <summary>
	/// Count of top rows kept when the player ranks outside the visible rows; it is also the
	/// minimum row count after padding.
	/// </summary>
	private const int NUM_TOP_ITEMS = 3;
	/// <summary>
	/// Maximum number of rows in the full-list layout.
	/// </summary>
	private const int NUM_SCORES = 7;

	private List<LeaderboardScore> _scores;
	private IGameServiceAuth _pgsLeaderboardManager;
	/// <summary>
	/// Localization ids of the demo names, paired by index with _defaultScores.
	/// </summary>
	private string[] _defaultUsers = new string[]{ "leaderboard_demo_joe", "leaderboard_demo_scarlett", "leaderboard_demo_jamie", "leaderboard_demo_paul", "leaderboard_demo_david" };
	private int[] _defaultScores = new int[]{ 1800, 2700, 3600, 4200, 5200 };
	/// <summary>
	/// Sorts from high to low score; List.Sort is not stable, so rows with equal scores have no
	/// fixed order.
	/// </summary>
	private static System.Comparison<LeaderboardScore> COMPARISON = (a, b) =>
	{
		return -a.score.CompareTo (b.score);
	};

	protected override void _Init ()
	{
		base._Init ();
		// When created outside START, it listens for state changes so that returning to MENU
		// reloads the scores.
		if (StateManager.Instance.state != DuckJumpState.START) {
			EventManager.Instance.AddEventListener (StateChangeEvent.CHANGE, this._HandleStateChange);
		}
		if (LeaderboardManager.Instance.leaderboardManagerImplementation != null && LeaderboardManager.Instance.leaderboardManagerImplementation is IGameServiceAuth) {
			this._pgsLeaderboardManager = LeaderboardManager.Instance.leaderboardManagerImplementation as IGameServiceAuth;
			// Keeps listening so that a later authentication result either loads real scores or
			// switches to the demo list.
			this._pgsLeaderboardManager.AuthenticationResult += this._HandleAuthResult;
			if (this._pgsLeaderboardManager.authenticationFailed || this._pgsLeaderboardManager.serviceUnavailable) {
				this._ShowDefault();
			} else {
				this._ShowLoading ();
			}
		} else {
			this._ShowLoading ();
		}
	}

	protected override void _Cleanup ()
	{
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener (StateChangeEvent.CHANGE, this._HandleStateChange);
		}
		if (this._pgsLeaderboardManager != null) {
			this._pgsLeaderboardManager.AuthenticationResult -= this._HandleAuthResult;
		}
		base._Cleanup();
	}

	public override void SetData(BaseEntry item)
	{
		this._menuItem = item;
		this._LoadScore ();
	}

	/// <summary>
	/// Children are deactivated first because Object.Destroy only takes effect at the end of the
	/// frame; without this, old rows would show next to the new ones for one frame.
	/// </summary>
	private void _Clear() {
		GameObject[] children = ObjectFinder.GetChildGameObjects (gameObject);

		if (children != null && children.Length > 0) {
			foreach (GameObject child in children) {
				child.SetActive (false);
				Object.Destroy(child);
			}
		}
	}

	private void _ShowLoading() {
		this._Clear();
		GameObject loading = NGUITools.AddChild (this.gameObject, ResourceManager.Instance.GetByName (LEADERBOARD_ATLAS.SPINNER));
		loading.transform.localPosition = new Vector3 (0f, 45f, -1f);
		this._RemoveUIPanels(this.gameObject);
		this._Reposition ();
	}

	private void _ShowDefault() {
		int count = this._defaultUsers.Length;
		// One slot more than the demo entries, for the local player at the end.
		LeaderboardScore[] scores = new LeaderboardScore[count + 1];
		for (int i = 0; i < count; ++i) {
			LeaderboardScore s = new LeaderboardScore();
			s.userId = i.ToString();
			s.score = this._defaultScores[i];
			s.formattedScore = s.score.ToString();
			s.userName = LanguageManager.Instance.GetById (this._defaultUsers[i]);
			scores[i] = s;
		}

		LeaderboardScore me = new LeaderboardScore();
		// NULL_USER matches the default id in _HandleScores when there is no current user, so this
		// row is marked as the player's.
		me.userId = SettingsManager.NULL_USER;
		// The stored best distance is a float; Convert.ToInt32 rounds to the nearest value with
		// ties to even, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
		me.score = System.Convert.ToInt32( VarManager.Instance.GetVar<float>( this.leaderboardItem.worldId + VariableName.MAX_DISTANCE ) );
		me.formattedScore = me.score.ToString();
		me.userName = SettingsManager.Instance.nickname;
		scores [count] = me;

		this._HandleScores (scores);
	}

	private void _LoadScore() {
		if (this._pgsLeaderboardManager != null) {
			if (this._pgsLeaderboardManager.authenticationFailed || this._pgsLeaderboardManager.serviceUnavailable) {
				this._ShowDefault ();
			} else {
				this._ShowLoading ();
				// The array overload of _HandleScores is the callback that builds the rows.
				LeaderboardManager.Instance.LoadScores (this.leaderboardItem.leaderboardId, this._HandleScores, UserScope.FriendsOnly, TimeScope.AllTime);
			}
		} else {
			this._ShowDefault();
		}
	}

	private void _Reposition() {
		UIRelativeTable relTable = ObjectFinder.FindComponentInParent<UIRelativeTable> (gameObject, false);
		if (relTable != null) {
			relTable.repositionNow = true;
		}
	}

	private void _HandleAuthResult(bool success) {
		if (success) {
			if (this._pgsLeaderboardManager != null) {
				// After a successful authentication it stops listening, so later results do not
				// trigger another load; on failure it keeps listening.
				this._pgsLeaderboardManager.AuthenticationResult -= this._HandleAuthResult;
			}
			this._LoadScore ();
		} else {
			this._ShowDefault ();
		}
	}

	private void _HandleStateChange(EventData msg) {
		StateChangeEvent state = (StateChangeEvent)msg;
		if (state.stateName == DuckJumpState.MENU) {
			this._LoadScore ();
		}
	}

	private void _HandleScores(EventData msg) {
		this._LoadScore ();
	}

	private void _HandleScores(LeaderboardScore[] scores) {
		int maxTopUsers = LeaderboardRenderer.NUM_TOP_ITEMS;
		int maxVisibleScores = LeaderboardRenderer.NUM_SCORES;
		if (this.gameObject == null) {
			return;
		}

		this._Clear ();
		this._scores = new List<LeaderboardScore> (scores);
		this._scores.Sort (LeaderboardRenderer.COMPARISON);

		// Placeholders are added after sorting, so they stay last: with one real score, two rows
		// with empty ids and score 0 follow it.
		while (this._scores.Count < maxTopUsers) {
			LeaderboardScore score = new LeaderboardScore();
			score.userId = "";
			score.score = 0;
			score.formattedScore = "leaderboard_empty";
			score.userName = "---";
			this._scores.Add (score);
		}

		int itemsToShow = Mathf.Min (maxVisibleScores, this._scores.Count);
		bool currentUserTop = false;
		int currentUserIndex = -1;
		string id = SettingsManager.NULL_USER;
		if (LeaderboardManager.Instance.currentUser != null) {
			id = LeaderboardManager.Instance.currentUser.id;
		}

		// Position of the player in the full sorted list, or -1 when the player is absent.
		for (int i = 0; i < this._scores.Count; ++i) {
			LeaderboardScore score = this._scores [i];
			if (score.userId == id) {
				currentUserIndex = i;
				break;
			}
		}

		// True only when the player is within the first itemsToShow rows.
		for (int i = 0; i < itemsToShow; ++i) {
			LeaderboardScore score = this._scores [i];
			if (score.userId == id) {
				currentUserTop = true;
				break;
			}
		}

		int count = 1;

		// If there are fewer than seven scores, the player is always within the visible rows. So
		// the split layout is only used when there are at least seven scores and the player is at
		// index 7 or below.
		if (currentUserTop || currentUserIndex == -1 || this._scores.Count < maxVisibleScores) {
			for (int i = 0; i < itemsToShow; ++i) {
				LeaderboardScore score = this._scores[i];
				GameObject item = NGUITools.AddChild(this.gameObject, ResourceManager.Instance.GetByName(LEADERBOARD_ATLAS.LEADERBOARD_ITEM));
				// Rows are stacked 45 units apart, going down.
				item.transform.localPosition = new Vector3(0, -i*45, 0);
				// The counter starts at 1, so the first row gets false and the second true,
				// alternating down the list.
				item.GetComponent<LeaderboardItemRenderer>().Init(score, i+1, score.userId == id, (count++)%2 == 0);
			}
		} else {
			int index = 0;
			for (int i = 0; i < maxTopUsers; ++i) {
				LeaderboardScore score = this._scores[i];
				GameObject item = NGUITools.AddChild(this.gameObject, ResourceManager.Instance.GetByName(LEADERBOARD_ATLAS.LEADERBOARD_ITEM));
				item.transform.localPosition = new Vector3(0, -(index++)*45, 0);
				item.GetComponent<LeaderboardItemRenderer>().Init(score, i+1, score.userId == id, (count++)%2 == 0);
			}

			GameObject empty = NGUITools.AddChild(this.gameObject, ResourceManager.Instance.GetByName(LEADERBOARD_ATLAS.LEADERBOARD_ITEM));
			empty.transform.localPosition = new Vector3(0, -(index++)*45, 0);
			// Separator row between the top three and the player's rows: no score and rank 0.
			empty.GetComponent<LeaderboardItemRenderer>().Init(null, 0, false, (count++)%2 == 0);

			int indexStart;
			int indexEnd;

			// The player's window is the rows before and after the player; if the player is last,
			// it is the two rows above instead. With ten scores and the player at index 8 or 9,
			// ranks 8 to 10 are shown.
			if (currentUserIndex == this._scores.Count-1) {
				indexStart = currentUserIndex-2;
				indexEnd = currentUserIndex;
			} else {
				indexStart = currentUserIndex-1;
				indexEnd = currentUserIndex+1;
			}

			for (int i = indexStart; i <= indexEnd; ++i) {
				LeaderboardScore score = this._scores[i];
				GameObject item = NGUITools.AddChild(this.gameObject, ResourceManager.Instance.GetByName(LEADERBOARD_ATLAS.LEADERBOARD_ITEM));
				item.transform.localPosition = new Vector3(0, -(index++)*45, 0);
				item.GetComponent<LeaderboardItemRenderer>().Init(score, i+1, score.userId == id, (count++)%2 == 0);
			}
		}

		// Puts the new rows on this object's layer.
		ObjectFinder.SetLayerRecursively (this.gameObject, this.gameObject.layer);

		this._RemoveUIPanels(this.gameObject);
		this._Reposition ();
	}

	private WorldEntry leaderboardItem {
		get {
			return this._menuItem as WorldEntry;
		}
	}
}
