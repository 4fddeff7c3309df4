/*
 * Decides when to show the Android review prompt and remembers the player's answer. Init registers
 * two saved variables: the last ask time in Unix seconds and an already-rated flag. CheckForRating
 * reads both, asks at most once a day, and stops asking once the flag is set. The prompt's button
 * events set that flag; they are subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using System;
using Social;


public class RatingsManager : Singleton<RatingsManager> {
    private const int HOURS_IN_ONE_DAY = 24;

	// Use this for initialization
	void Start () {
		EtceteraAndroidManager.askForReviewDontAskAgainEvent += askForReviewNeverWasClickedHandler;
		EtceteraAndroidManager.askForReviewRemindMeLaterEvent += askForReviewRemindMeLaterWasClickedHandler;
		EtceteraAndroidManager.askForReviewWillOpenMarketEvent += askForReviewOpenWasClickedHandler;

	}

	void OnDestroy()
	{
		EtceteraAndroidManager.askForReviewDontAskAgainEvent -= askForReviewNeverWasClickedHandler;
		EtceteraAndroidManager.askForReviewRemindMeLaterEvent -= askForReviewRemindMeLaterWasClickedHandler;
		EtceteraAndroidManager.askForReviewWillOpenMarketEvent -= askForReviewOpenWasClickedHandler;
	}

    /// <summary>
    /// Must run before CheckForRating; both variables start at 0 and false and are registered with
    /// SaveDataManager for saving.
    /// </summary>
    public void Init() {
        Singleton<VarManager>.Instance.RegisterVar(new VarEntry<int>(GameVariable.VAR_RATING_LAST_ASK_TIME, 0));
        Singleton<VarManager>.Instance.RegisterVar(new VarEntry<bool>(GameVariable.VAR_RATING_IS_ALREADY_RATED, false));
        Singleton<SaveDataManager>.Instance.RegisterVar(GameVariable.VAR_RATING_LAST_ASK_TIME);
        Singleton<SaveDataManager>.Instance.RegisterVar(GameVariable.VAR_RATING_IS_ALREADY_RATED);
        Singleton<SaveDataManager>.Instance.RegisterSaveEvent(GameVariable.VAR_RATING_LAST_ASK_TIME);
        Singleton<SaveDataManager>.Instance.RegisterSaveEvent(GameVariable.VAR_RATING_IS_ALREADY_RATED);
    }

    public bool CheckForRating(string title, string message)
    {
        bool isRated = Singleton<VarManager>.Instance.GetVar<bool>(GameVariable.VAR_RATING_IS_ALREADY_RATED);
        if (isRated)
        {
            NELogger.Log("RatingsManager, isRated is YES, never rate me！");
            return false;
        }

        // Seconds since 1970-01-01 UTC; with the default last ask time of 0, the first check
        // always asks.
        int utcNow = Convert.ToInt32(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
        int lastAskTime = Singleton<VarManager>.Instance.GetVar<int>(GameVariable.VAR_RATING_LAST_ASK_TIME);
        int offset = utcNow - lastAskTime;

        // Asks only when more than 86,400 seconds have passed: a last ask at 1,000,000 and now
        // 1,086,401 asks, while now 1,086,400 does not. The time is stored before the prompt
        // opens, so a "remind me later" answer waits another day.
        if (offset > HOURS_IN_ONE_DAY * 60 * 60)
        {
            Singleton<VarManager>.Instance.SetVar(GameVariable.VAR_RATING_LAST_ASK_TIME, utcNow);
            EtceteraAndroid.askForReviewNow(title, message, false);
            return true;
        }
        return false;
    }

	public void OpenReviewPage() 
	{
		NELogger.Log("RatingsManager, Open ReviewPage！");
		EtceteraAndroid.openReviewPageInPlayStore(false);
	}
	void askForReviewNeverWasClickedHandler()
	{
        // Declining for good and opening the store both mark the game as rated, so CheckForRating
        // returns false from then on.
        Singleton<VarManager>.Instance.SetVar(GameVariable.VAR_RATING_IS_ALREADY_RATED, true);
	}

	void askForReviewRemindMeLaterWasClickedHandler()
	{
	}

	void askForReviewOpenWasClickedHandler()
	{		
        Singleton<VarManager>.Instance.SetVar(GameVariable.VAR_RATING_IS_ALREADY_RATED, true);
	}
}
