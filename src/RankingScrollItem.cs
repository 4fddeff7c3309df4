/*
 * Renders one ranking row. SetEmpty clears the row. UpdateUI shows the avatar, a crown for ranks
 * 1–3 and a photo picked by rank. setNamePosWithLetters shifts the rank label and avatar right
 * when the rank text is longer than two characters.
 */
using UnityEngine;

public class RankingScrollItem : MonoBehaviour {

    public UILabel rankLabel;

    public UILabel nameLabel;

    public UILabel scoreLabel;

    public GameObject userObj;

    public UISprite photo;

    public UISprite background;

    public UISprite rankOrn;

    private const string PIC_NAME_PREFIX = "gph_icon_outfit_";
    private string[] crashTestPic = new string[]
    { "127_01","127_02","127_03","127_04","127_05","127_06","127_07"};
    private string[] spriteNames = new string[]
    { "gph_icon_crown_yellow", "gph_icon_crown_red", "gph_icon_crown_blue" };
    private const int NAME_POS_WITH_LETTER = -230;
    private const int USER_POS_WITH_LETTER = -170;

    private void Start() {
        setNamePosWithLetters();
    }

    /// <summary>
    /// Rank "100" (3 characters) puts the label at -230 + 18 = -212 and the avatar at -170 + 36 =
    /// -134. One or two characters use the base positions.
    /// </summary>
    private void setNamePosWithLetters() {
        if (rankLabel.text.Length - 2 > 0) {
            NETools.SetTranPosX(rankLabel.transform, NAME_POS_WITH_LETTER + rankLabel.text.Length * 6);
            NETools.SetTranPosX(userObj.transform, USER_POS_WITH_LETTER + rankLabel.text.Length * 12);
        } else {
            NETools.SetTranPosX(rankLabel.transform, NAME_POS_WITH_LETTER);
            NETools.SetTranPosX(userObj.transform, USER_POS_WITH_LETTER);
        }
    }

    public void SetEmpty() {
        rankLabel.text = string.Empty;
        userObj.SetActive(false);
        nameLabel.text = string.Empty;
        rankOrn.gameObject.SetActive(false);
        scoreLabel.text = string.Empty;
    }

	public void UpdateUI(int rank) {
		userObj.SetActive(true);

        // Ranks 1–3 use photos 127_01 to 127_03 with the matching crown, and other ranks get a
        // random one of the 7 photos. rank must be at least 1, since 0 would index -1.
        int picIndex = -1;
        if (rank <= 3) {
            picIndex = rank - 1;
            rankOrn.gameObject.SetActive(true);
            rankOrn.spriteName = spriteNames[rank - 1];
        } else {
            picIndex = UnityEngine.Random.Range(0, crashTestPic.Length);
            rankOrn.gameObject.SetActive(false);
        }

        string spriteName = crashTestPic[picIndex];
        photo.spriteName = PIC_NAME_PREFIX + spriteName;

        setNamePosWithLetters();
	}
}
