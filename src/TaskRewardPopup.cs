/*
 * Shows the task reward from TaskManager.TaskReward in up to three containers (potions, props,
 * sign-in coins), spaced around x = 0 according to how many are shown. Next closes the popup,
 * clears the sign-reward flag and asks the daily task popup to refresh.
 */
using UnityEngine;
using Items;
using Tasks;

public class TaskRewardPopup : BasePopup {
    /// <summary>
    /// X offsets for two shown rewards; posThreeRewards holds the offsets for three.
    /// </summary>
    static readonly int[] posTwoRewards = { -120, 120 };
    static readonly int[] posThreeRewards = { -200, 0 , 200 };

    public GameObject signRewardContainer;
    public GameObject diamondRewardContainer;
    public GameObject propsRewardContainer;
    public UILabel potionCountLabel;
    public UILabel propsCountLabel;
    public UISprite propsSprite;
    public UILabel coinLabel;

    public UIDelegateButton nextButton;

    protected override void _Init() {
        TaskRewardData reward = Singleton<TaskManager>.Instance.TaskReward;

        potionCountLabel.text = "x" + reward.reward1PotionCount;
        propsSprite.spriteName = reward.reward2SpriteName;
        // The props sprite is drawn at 1.6 times its listed size, so 50x40 becomes 80x64 after
        // truncation to int.
        propsSprite.width = (int)(reward.reward2SpriteWH.x * 1.6f);
        propsSprite.height = (int)(reward.reward2SpriteWH.y * 1.6f);
        propsCountLabel.text = "x" + reward.reward2Count.ToString();

        // Containers are collected left to right in the order potions, props, sign; props are
        // always added, so between one and three are shown.
        Transform[] shownContainers = new Transform[3];
        int numDisplayed = 0;
        if (reward.reward1PotionCount > 0) {
            diamondRewardContainer.SetActive(true);
            shownContainers[numDisplayed++] = diamondRewardContainer.transform;
        } else {
            diamondRewardContainer.SetActive(false);
        }
        shownContainers[numDisplayed++] = propsRewardContainer.transform;

        if (reward.doingSignReward) {
            shownContainers[numDisplayed++] = signRewardContainer.transform;
            coinLabel.text = "x" + reward.realSignCoinReward;
            signRewardContainer.SetActive(true);
        } else {
            signRewardContainer.SetActive(false);
        }

        // Example: no potions plus a sign reward put props at x -120 and sign at 120; all three
        // give -200, 0 and 200.
        switch(numDisplayed) {
        case 1:
            NETools.SetTranPosX(shownContainers[0], 0);
            break;
        case 2:
            NETools.SetTranPosX(shownContainers[0], posTwoRewards[0]);
            NETools.SetTranPosX(shownContainers[1], posTwoRewards[1]);
            break;
        case 3:
            NETools.SetTranPosX(shownContainers[0], posThreeRewards[0]);
            NETools.SetTranPosX(shownContainers[1], posThreeRewards[1]);
            NETools.SetTranPosX(shownContainers[2], posThreeRewards[2]);
            break;
        default:
            break;
        }

        nextButton.Release += NextButtonClicked;
    }

    void NextButtonClicked(UIDelegateButton sender, object param) {
        // Unsubscribes first so the handler runs only once even if the button is released again.
        nextButton.Release -= NextButtonClicked;
        // Clearing doingSignReward on the shared reward data stops a later reward popup from
        // showing the sign container for this reward.
        Singleton<TaskManager>.Instance.TaskReward.doingSignReward = false;
        Singleton<PopupManager>.Instance._CloseTopPopup();
        Singleton<EventManager>.Instance.DispatchEvent(new EngEvent(GameEvent.REFRESH_DAILY_TASK, PopupType.DAILY_TASK));
    }

    protected override void _Cleanup() {
        base._Cleanup();
    }

}
