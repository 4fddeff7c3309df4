/*
 * Displays a ranking list of up to WHOLE_RANK (30) rows and switches between the player's rank
 * view and the top list. Open fills the grid with 30 empty pooled rows and requests the player's
 * rank. Each request disables the switch button and shows loading text until NetResultCallback
 * restores it from btnLabelText. A successful response rebuilds rankList. UpdateView then copies
 * it into the pool, highlights the row whose account matches myAccount, and scrolls either to the
 * top or to that row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Utility;
using Tasks;

public class RankingListDialog : Dialog {

    private const string MY_RANK_TXT = "查看我的排名";
    private const string TOP_RANK_TXT = "查看Top30排名";

    /// <summary>
    /// Passed to both rank requests.
    /// </summary>
    public const int rankID = 3;
    private const int MY_RANK = 10;
    private const int WHOLE_RANK = 30;

    private const int MYSELF_SCROLL_POS = 18;

    public UIDialogButton closeDialogBtn;

    public SwitchRankingButton switchRankingBtn;

    public UIGrid rankingGrid;

    public UIScrollView rankingScroll;

    public UIPanel rankingPanel;

    public UIScrollBar scrollBar;

    /// <summary>
    /// Label the switch button gets back once the pending request answers; it is set together with
    /// each request.
    /// </summary>
    private string btnLabelText = string.Empty;
    /// <summary>
    /// Account whose row is highlighted; set from a response with OpCode 6 or by PopulateDemoRank.
    /// </summary>
    private string myAccount = string.Empty;

    private List<RankEntry> rankList = new List<RankEntry>();

    /// <summary>
    /// Rows are created in Open. UpdateView writes data into the first rankList.Count of them, at
    /// most 30, and empties the rest.
    /// </summary>
    private List<RankingScrollItem> rankingPool = new List<RankingScrollItem>();

    public override void Open() {
        //预置列表
        for (int i = 0; i < WHOLE_RANK; i++) {
            GameObject rankingItem = Singleton<ResourceManager>.Instance.InstantiateByName
                (ResourceConstants.TOP_RANKING_ITEM,
                 Vector3.zero, rankingGrid.gameObject);
            rankingItem.transform.localScale = new Vector3(1f, 1f, 1f);

            RankingScrollItem item = rankingItem.GetComponent<RankingScrollItem>();

            item.SetEmpty();

            rankingPool.Add(item);
        }
        ViewMyRank();

        btnLabelText = TOP_RANK_TXT;

        switchRankingBtn.OnSwitchClickEvent += OnSwitchRankType;
        closeDialogBtn.OnClickEvent += OnCloseDialog;
    }

    /// <summary>
    /// refresh true scrolls to the top. refresh false scrolls to the highlighted row by its 1-based
    /// position, or to 0 when no row matches myAccount.
    /// </summary>
    private void UpdateView(bool refresh) {
        int myselfIndex = 0;
        int count = 0;
        for (; count < WHOLE_RANK && count < rankList.Count; count++) {
            RankingScrollItem item = rankingPool[count];

			item.rankLabel.text = rankList[count].rank.ToString();
			item.nameLabel.text = rankList[count].name;
			item.scoreLabel.text = rankList[count].score.ToString();
            item.scoreLabel.color = new Color32(150, 91, 47, 255);
            item.UpdateUI(rankList[count].rank);

            // The matching row gets a dark orange background with light text. myselfIndex stores
            // count + 1, so a player at list index 17 gives 18.
            if (myAccount == rankList[count].account) {

                item.background.color = new Color32(189,110,37,255);
                item.scoreLabel.color = new Color32(255,249,217,255);
                item.nameLabel.color = new Color32(255,249,217,255);
                item.rankLabel.color = new Color32(255,249,217,255);

                myselfIndex = count + 1;
            } else {
                item.scoreLabel.color = new Color32(149,91,47,255);
                item.nameLabel.color = new Color32(73,7,0,255);
                item.rankLabel.color = new Color32(149,91,47,255);

                // The other rows alternate backgrounds by index parity. The empty rows below use
                // the same two colors, so the striping continues.
                if (count % 2 == 0) {
                    item.background.color = new Color32(221,173,106,255);
                } else {
                    item.background.color = new Color32(217,160,88,255);
                }
            }
        }

        // Logs how many pool rows will be left empty.
        NELogger.Log("数据列表个数是" + (rankingPool.Count - count));
        for (; count < rankingPool.Count; count++) {
            RankingScrollItem item = rankingPool[count];

            item.SetEmpty();

            if (count % 2 == 0) {
                item.background.color = new Color32(221, 173, 106, 255);
            } else {
                item.background.color = new Color32(217, 160, 88, 255);
            }
        }

        if (refresh) {
            ScrollToPos(0);
        } else {
            ScrollToPos(myselfIndex);
        }
    }

    /// <summary>
    /// Builds 30 local sample entries with rank = index + 1 and score = rank * 10 plus a random
    /// 0–9, so rank 5 scores 50–59. Entry 17 (rank 18) is given the settings nickname and account
    /// "local_player", and that account becomes myAccount.
    /// </summary>
    private void PopulateDemoRank(List<RankEntry> rankList) {
        for (int index = 0; index < WHOLE_RANK; index++) {
            RankEntry entry = new RankEntry();
            entry.name = "TOP"+index;
            entry.rank = index + 1;
            entry.score = entry.rank*10 + UnityEngine.Random.Range(0,10);
            entry.account = string.Empty;
            rankList.Add(entry);
        }
        rankList[17].name = Singleton<SettingsManager>.Instance.nickname;
        rankList[17].account = "local_player";
        myAccount = rankList[17].account;
    }

    /// <summary>
    /// The button is restored before ErrCode is checked, so a failed response still re-enables
    /// switching. Rows are cast to RankItem and copied into RankEntry. OpCode 5 scrolls to the top
    /// and any other OpCode scrolls to the player's row. With no rows, rankList is emptied but the
    /// pool keeps its previous content.
    /// </summary>
    private void NetResultCallback(string result) {
        RankResponse jsonResult = new RankResponse(result);
        switchRankingBtn.btnLabel.text = btnLabelText;
        switchRankingBtn.GetComponent<UIButton>().isEnabled = true;
        if (jsonResult.ErrCode == 0) {
            rankList.Clear();

            System.Collections.ArrayList rows = jsonResult.RankList;

            if (jsonResult.OpCode == 6) {
                myAccount = jsonResult.MyAccount;
            }

            if (rows != null) {
                for (int index = 0; index < rows.Count; index++) {
                    RankItem rankData = (RankItem)rows[index];

                    RankEntry entry = new RankEntry();
                    entry.name = rankData.Name;
                    entry.rank = rankData.Rank;
                    entry.score = rankData.Score;
                    entry.account = rankData.Account;

                    rankList.Add(entry);
                }
            }
            if (rankList.Count > 0) {
                if (jsonResult.OpCode == 5) {
                    UpdateView(true);
                } else {
                    UpdateView(false);
                }
            }
        } else {
            NELogger.Log("更新排名发生错误！错误码：" + jsonResult.ErrCode);
        }
    }

    /// <summary>
    /// Replaces the list with demo data and shows it from the top.
    /// </summary>
    private void UpdateRank() {
        rankList.Clear();
        PopulateDemoRank(rankList);
        UpdateView(true);
    }

    /// <summary>
    /// Puts the scroll view back at y = -20, clears the panel's clip offset and moves the collider
    /// center to y = -500.
    /// </summary>
    private void ResetScroller() {

        NETools.SetTranPosY(rankingScroll.transform, -20f);
        rankingPanel.clipOffset = Vector2.zero;
        rankingScroll.GetComponent<BoxCollider>().center = new Vector3(0, -500, 0);
    }

    /// <summary>
    /// Maps a 1-based row to a scroll bar value with (pos - 5) / 20: row 18 gives 0.65, row 25
    /// gives 1, and row 0 gives -0.25.
    /// </summary>
    private void ScrollToPos(int pos = 0) {
        NELogger.Log("需要定位到" + pos + "处");
        scrollBar.value = (pos - 5 ) / 20f;
    }

    public override void Close() {
        closeDialogBtn.OnClickEvent -= OnCloseDialog;
        switchRankingBtn.OnSwitchClickEvent -= OnSwitchRankType;
       
    }

    private void OnCloseDialog() {
        Singleton<EventManager>.Instance.DispatchEvent(
            new NamedEvent(EventManager.DIALOG_CLOSED, null));
    }

    private void OnSwitchRankType(bool isTop) {
        if (isTop) {
            ViewWholeRank();
        } else {
            ViewMyRank();
        }
    }

    /// <summary>
    /// The button is set to offer the top list once this answer arrives; ViewWholeRank sets the
    /// opposite label.
    /// </summary>
    private void ViewMyRank() {
        NELogger.Log("获取排行榜数据");
        RalmeTor.GetMyRank(rankID, 1, 15, this, NetResultCallback);

        NELogger.Log("已经获取到了TOP10");
        btnLabelText = TOP_RANK_TXT;
        switchRankingBtn.btnLabel.text = StringConstants.RANK_LOADING_TEXT;
        switchRankingBtn.GetComponent<UIButton>().isEnabled = false;
    }

    private void ViewWholeRank() {
        NELogger.Log("获取Top排行榜数据");
        RalmeTor.GetWholeRank(rankID, 1, 1, WHOLE_RANK, this, NetResultCallback);

        NELogger.Log("已经获取到自己的排名");
        btnLabelText = MY_RANK_TXT;
        switchRankingBtn.btnLabel.text = StringConstants.RANK_LOADING_TEXT;
        switchRankingBtn.GetComponent<UIButton>().isEnabled = false;
    }

}
