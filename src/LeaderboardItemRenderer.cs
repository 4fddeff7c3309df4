/*
 * Fills one leaderboard row from a LeaderboardScore. It finds the child labels and rank icon by
 * name and hides either the top or the friends rank caption. It then writes the name, score and
 * rank, or a loading placeholder when the score is null. It shortens the name with "..." until it
 * fits, and tints the whole row when it belongs to the current user.
 */
using UnityEngine;
using Social;

public class LeaderboardItemRenderer : MonoBehaviour {
	public void Init(LeaderboardScore item, int rank = 0, bool isCurrentUser = false, bool isFriends = true) {
		UILabel nameLabel = ObjectFinder.FindChildByName(gameObject, "NameLabel").GetComponent<UILabel>();
		UILabel scoreLabel = ObjectFinder.FindChildByName(gameObject, "ScoreLabel").GetComponent<UILabel>();
		UILabel rankLabel = ObjectFinder.FindChildByName(gameObject, "RankLabel").GetComponent<UILabel>();
		GameObject rankIcon = ObjectFinder.FindChildByName(gameObject, "RankIcon");
		
		if (isFriends) {
			ObjectFinder.FindChildByName(gameObject, "RankTopLabel").SetActive(false);
		} else {
			ObjectFinder.FindChildByName(gameObject, "RankFriendsLabel").SetActive(false);
		}
		
		ObjectFinder.SetLayerRecursively(gameObject, gameObject.layer);
		
		if (item != null) {
			nameLabel.text = item.userName;
			scoreLabel.text = item.formattedScore + "app/game:LeaderboardScoreLabelSuffix";
			// Ranks 1 to 3 show a medal sprite and hide the numeric label. Ranks above 3 show only
			// the label. Rank 0, the default, shows neither.
			rankIcon.SetActive(rank > 0 && rank <= 3);
			rankLabel.text = rank.ToString() + "app/game:ordinal_ExceptTheFirstThreeSuffixes";
			rankLabel.gameObject.SetActive(rank > 3);
			if (rank == 1) {
				rankIcon.GetComponent<UISprite>().spriteName = "Rank_1";
			}
			if (rank == 2) {
				rankIcon.GetComponent<UISprite>().spriteName = "Rank_2";
			}
			if (rank == 3) {
				rankIcon.GetComponent<UISprite>().spriteName = "Rank_3";
			}
		} else {
			rankIcon.SetActive(false);
			nameLabel.text = "app/game:leaderboard_LoadingLabel";
			scoreLabel.text = string.Empty;
			rankLabel.text = string.Empty;
		}
		
		bool firstReplace = false;
		string replString = "...";
		// processedText differs from text while the label cannot fit the text. The first pass
		// keeps all but one character of processedText and appends "...". Later passes also drop
		// the three characters taken to be the previous "...". For example, 10 characters become 9
		// plus "...", and a later 12-character result keeps 8 plus "...".
		while (nameLabel.processedText != nameLabel.text) {
			string raw = nameLabel.processedText;
			nameLabel.text = raw.Substring(0, raw.Length - (firstReplace ? replString.Length : 0) - 1) + replString;
			firstReplace = true;
		}
		
		if (isCurrentUser) {
			// The same colour is applied to name, score and rank so the current user's row stands
			// out as a whole.
			nameLabel.color = new Color(0.74509805f, 0.16078432f, 0.28235295f);
			scoreLabel.color = new Color(0.74509805f, 0.16078432f, 0.28235295f);
			rankLabel.color = new Color(0.74509805f, 0.16078432f, 0.28235295f);
		}
	}
}
