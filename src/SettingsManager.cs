/// <summary>
/// The game's settings, set here as its data.
/// </summary>
public class SettingsManager : Singleton<SettingsManager>
{
	/// <summary>
	/// In-app purchases: the pack sections of the shop menus and the purchase steps at start.
	/// </summary>
	public bool useIAP = true;

	/// <summary>
	/// Leaderboards: the report and sync steps at start.
	/// </summary>
	public bool useLeaderboard = true;

	/// <summary>
	/// Social features: when off, start skips the leaderboard steps.
	/// </summary>
	public bool useSocialFeatures = true;

	/// <summary>
	/// A world's height leaderboard is the world's id followed by this.
	/// </summary>
	public string worldHeightLeaderboardBaseId = "_HEIGHT";

	/// <summary>
	/// Score points a metre of height.
	/// </summary>
	public float heightToScoreFactor = 10f;

	public string nickname = string.Empty;

	/// <summary>
	/// The leaderboard id of the player's own row when nobody is signed in.
	/// </summary>
	public const string NULL_USER = "NULL_USER";

	/// <summary>
	/// The social-media support entry's variable, and the address of its page.
	/// </summary>
	public const string SOCIAL_MEDIA_SUPPORT = "socialMediaSupport";
	public string socialMediaSupportUrl = "http://support.example/";

	/// <summary>
	/// Lives at the start of a round.
	/// </summary>
	public int startHealth = 3;

	/// <summary>
	/// Coins an undone brick pays.
	/// </summary>
	public int undoCoin = 1;

	/// <summary>
	/// The screen the game is laid out for.
	/// </summary>
	public int screenWidth = 640;
	public int screenHeight = 960;

	/// <summary>
	/// Score points for passing each landmark behind the tower.
	/// </summary>
	public int beyondBuildingReward1 = 100;
	public int beyondBuildingReward2 = 200;
	public int beyondBuildingReward3 = 300;

	/// <summary>
	/// The energy bar: energy gained per brick, scaled by the brick's gem and the village level, and
	/// for combos, overhangs, pounding and dragging; the three stage levels' thresholds (the third a
	/// full bar), drain rates and brick types; and what a termination stage changes.
	/// </summary>
	public float energyPerBrick = 10f;
	public float normalBrickEnergyMultiplier = 1f;
	public float goldenBrickEnergyMultiplier = 1.5f;
	public float eneraldEnergyMultiplier = 2f;
	public float saphierEnergyMultiplier = 2.5f;
	public float rubyEnergyMultiplier = 3f;
	public float energyAddition = 1f;
	public float energyAdditionInc = 0.1f;
	public int comboThresholdToAddEnergy = 3;
	public float energyOfCombo = 20f;
	public float energyOfWidthEx = 5f;
	public float poundSpeedThreshold = 4f;
	public float energyOfPoundedBrick = 10f;
	public float dragDownEnergyMultiplier = 1f;
	public float rewardStageEnergyLv1 = 300f;
	public float rewardStageEnergyLv2 = 600f;
	public float rewardStageEnergyLv3 = 1000f;
	public float energyDecrementOfLv1 = 100f;
	public float energyDecrementOfLv2 = 150f;
	public float energyDecrementOfLv3 = 200f;
	public int brickTypeOfLv1 = 1;
	public int brickTypeOfLv2 = 2;
	public int brickTypeOfLv3 = 4;
	public float energyDecreaseFactorInTerminateSkill = 2f;
	public float healthToEnergy = 100f;
	public float extraEnergyForFirstTime = 200f;
	public float flashBar = 0.2f;
}
