/*
 * Declares shared enums, interfaces and delegates for the rest of the game, with no logic of its
 * own. Most service interfaces expose gameObject and transform getters, which any Unity Component
 * subclass already has, so implementations attached as components satisfy them without extra code.
 */
using System;
using LitJson;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The three flags are bits 24, 25 and 26, so they combine without overlapping; FlipX | Rot90 gives
/// 16777216 + 67108864 = 83886080, and this enum leaves the low 24 bits untouched.
/// </summary>
[Flags]
public enum tk2dTileFlags
{
  None = 0,
  FlipX = 16777216,
  FlipY = 33554432,
  Rot90 = 67108864
}

namespace AnimationOrTween
{
  /// <summary>
  /// Forward and Reverse are +1 and -1, so the sign of a value gives the direction and zero means
  /// toggle.
  /// </summary>
  public enum Direction
  {
    Reverse = -1,
    Toggle = 0,
    Forward = 1
  }

  /// <summary>
  /// Each non-zero value shares its sign with the matching Direction value.
  /// </summary>
  public enum DisableCondition
  {
    DisableAfterReverse = -1,
    DoNotDisable = 0,
    DisableAfterForward = 1
  }

  public enum EnableCondition
  {
    DoNothing = 0,
    EnableThenPlay = 1,
    IgnoreDisabledState = 2
  }
}

namespace Game
{
  public enum StageKind
  {
    Initial = 0,
    Level1 = 1,
    Level2 = 2,
    Zone1 = 3,
    Zone2 = 4,
    Timed = 5,
    Sequential = 6
  }

  public enum StageAction
  {
    NONE = 0,
    REWARDSTAGE_ANIM = 1,
    UNDO = 2
  }

  public enum EnemyLevel
  {
    ENEMY_LEVEL_NONE = 0,
    ENEMY_LEVEL_1 = 1,
    ENEMY_LEVEL_2 = 2
  }

  public enum GameMode
  {
    NONE = 0,
    MAIN = 1,
    INFINITE = 2,
    TASK = 3
  }
}

namespace Common
{
  public interface IInterstitialAd
  {
    void Initialize();
    bool ShowAd();
    string id
    {
      get;
    }

    bool interstitialOpened
    {
      get;
    }

    GameObject gameObject
    {
      get;
    }

    Transform transform
    {
      get;
    }
  }

  public interface ICrossPromotionAd
  {
    void Initialize();
    bool ShowCrossPromotion();
    GameObject gameObject
    {
      get;
    }

    Transform transform
    {
      get;
    }
  }

  /// <summary>
  /// With NONE at -1, the implicit members count up from 0: OK is 0, RECEIVED 1, CHANNEL_EXCLUSIVE
  /// 2, INVALID_CODE 3 and NETWORK_ERROR 4.
  /// </summary>
  public enum RedeemResult
  {
    NONE = -1,
    OK,
    RECEIVED,
    CHANNEL_EXCLUSIVE,
    INVALID_CODE,
    NETWORK_ERROR
  }

  public enum ItemCode
  {
    NONE = 0,
    Option1 = 1,
    Option2 = 2,
    Option3 = 3,
    Option4 = 4,
    Option5 = 5,
    Option6 = 6,
    Option7 = 7,
    Option8 = 8,
    Option9 = 9,
    Option10 = 10,
    Option11 = 11,
    Option12 = 12
  }

  internal enum JsonContext
  {
    InArray = 0,
    InObject = 1,
    NotAProperty = 2,
    Property = 3,
    Value = 4
  }

  public interface IBannerAd
  {
    void Initialize();
    bool ShowBannerAd();
    void HideBannerAd();
    string id
    {
      get;
    }

    GameObject gameObject
    {
      get;
    }

    Transform transform
    {
      get;
    }
  }

  public interface IOfferWall
  {
    /// <summary>
    /// The earned amount arrives as the event's int argument.
    /// </summary>
    event Action<int> currencyEarned;

    void Initialize();

    bool ShowOfferWall();

    GameObject gameObject
    {
      get;
    }

    Transform transform
    {
      get;
    }
  }

  public enum ShareTarget
  {
    OnlyRalmeTor = 0,
    WeChatFriend = 1,
    WeChatFriendCircle = 2
  }
}

namespace Tooling
{
  public interface ISpriteCollectionForceBuild
  {
    bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
    void ForceBuild();
  }

  /// <summary>
  /// Both outcomes arrive as an untyped object through ObjectCallback, so each handler must cast
  /// the payload itself.
  /// </summary>
  public interface IRequest
  {
    event Callbacks.ObjectCallback resultCallback;

    event Callbacks.ObjectCallback errorCallback;

    void Execute();
  }
}

namespace Callbacks
{
  /// <summary>
  /// The generic public delegates and the internal object-based ones share names but differ in
  /// generic arity, which C# treats as distinct types.
  /// </summary>
  public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

  public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

  public delegate void ResultHandler(Common.RedeemResult result, Common.GiftRewards rewards);

  public delegate void ItemHandler(Social.EventData data);

  internal delegate void ExporterFunc(object obj, JsonWriter writer);

  internal delegate object ImporterFunc(object input);

  public delegate IJsonWrapper WrapperFactory();

  public delegate void ObjectCallback(object result);
}

namespace Tasks
{
  internal enum PopupType
  {
    NONE = 0,
    DAILY_TASK = 1,
    PAUSE_TASK = 2,
    RANKING_LIST = 3,
    END_GAME = 4,
    NICKNAME_INPUT = 5,
    ACTIVATION_CODE_INPUT = 6,
    GIFT_EXCHANGE = 7
  }
}

namespace Items
{
  public enum ItemLevel
  {
    NONE = 0,
    LV1 = 1,
    LV2 = 2,
    LV3 = 3
  }

  /// <summary>
  /// PowerUpType and BonusType share member names with different numbers (BRICK is 2 here but 1 in
  /// BonusType, LIFE 1 versus 3), so converting between them through int changes the meaning.
  /// </summary>
  public enum PowerUpType
  {
    NONE = 0,
    LIFE = 1,
    BRICK = 2,
    TIME = 3,
    MEDUSA = 4,
    SPEED = 5,
    MULTI_BRICK = 6
  }

  public enum BonusType
  {
    NONE = 0,
    BRICK = 1,
    TIME = 2,
    LIFE = 3,
    HEIGHT = 4
  }

  /// <summary>
  /// Members are numbered implicitly from 0, so BrickLimit is 6.
  /// </summary>
  public enum ObstacleType
  {
    None,
    Large,
    Tiny,
    Ice,
    ObstacleBird,
    MiniBase,
    BrickLimit
  }
}

namespace Services
{
  public enum ServiceStatus
  {
    OS_PREPARING,
    OS_SDK_CHECKING,
    OS_SDK_CHECK_OK,
    OS_SDK_CHECK_ERR,
    OS_GS_CHECKING,
    OS_GS_CHECK_OK,
    OS_GS_CHECK_ERR,
    OS_WRONG_PRODUCT_ID
  }

  public interface IValueFormatter
  {
    string format(object obj);
  }

  public interface ISaveManager
  {
    void Init();

    void RegisterVar();

    bool Save(string key);

    bool Load();

    bool Clear();
  }
}

namespace Social
{
  /// <summary>
  /// Values step by 5 rather than 1, so casting an int such as 1 gives an unnamed value;
  /// ArithmeticOperator and LogicOperator use the same spacing.
  /// </summary>
  public enum CompareOperator
  {
    EQUAL = 0,
    NOT_EQUAL = 5,
    LESS_THAN = 10,
    LESS_THAN_OR_EQUAL = 15,
    GREATER_THAN = 20,
    GREATER_THAN_OR_EQUAL = 25
  }

  public enum ArithmeticOperator
  {
    ADD = 0,
    SUBTRACT = 5,
    MULTIPLY = 10,
    DIVIDE = 15
  }

  public interface ICleanable
  {
    void Cleanup();
  }

  /// <summary>
  /// Purchase passes its outcome to onCompleted as a bool, separately from the DataLoaded and
  /// DataLoadFailed events.
  /// </summary>
  public interface IPurchasingService
  {
    event Action DataLoaded;

    event Action DataLoadFailed;

    bool isAvailable
    {
      get;
    }

    bool isEnabled
    {
      get;
    }

    bool isLoadingData
    {
      get;
    }

    InAppPurchase[] inAppPurchases
    {
      get;
    }

    void Initialize();

    void RegisterInAppPurchase(InAppPurchase iap);

    void LoadData();

    void Purchase(string sku, int price, Action<bool> onCompleted);

    void RestorePurchases();

    GameObject gameObject
    {
      get;
    }

    Transform transform
    {
      get;
    }
  }

  public interface ILeaderboardService
  {
    ILocalUser currentUser { get; }

    void Initialize();

    void RegisterLeaderboard(string leaderboardId);

    void ReportScore(string leaderboardId, long score);

    int GetLastSynchedScore(string leaderboardId);

    /// <summary>
    /// When only the id and callback are given, scores load for friends over all time, per the
    /// UserScope and TimeScope defaults.
    /// </summary>
    void LoadScores(string leaderboardId, Action<LeaderboardScore[]> resultCallback, UserScope userScope = UserScope.FriendsOnly, TimeScope timeScope = TimeScope.AllTime);

    void ShowLeaderboard(string leaderboardId);

    GameObject gameObject
    {
      get;
    }

    Transform transform
    {
      get;
    }
  }

  public enum LogicOperator
  {
    AND = 0,
    OR = 5
  }

  /// <summary>
  /// DESCENDING and ASCENDING are -1 and +1 and can serve as a sign, but FREE is 2, so a value
  /// cannot be used as a plain sign without checking for it.
  /// </summary>
  public enum SortOrder
  {
    DESCENDING = -1,
    NONE = 0,
    ASCENDING = 1,
    FREE = 2
  }

  public interface IAchievementService
  {
    void Initialize();

    void ReportProgress(string achievementId, double progress);

    void LoadAchievements(Action<IAchievement[]> resultCallback);

    void AddAchievement(Achievement achievement);

    void ResetAchievements();

    GameObject gameObject
    {
      get;
    }

    Transform transform
    {
      get;
    }
  }

  /// <summary>
  /// Adds authentication state on top of every leaderboard member, so an implementation must
  /// provide both sets.
  /// </summary>
  public interface IGameServiceAuth : ILeaderboardService
  {
    event Action<bool> AuthenticationResult;

    bool authenticationFailed
    {
      get;
    }

    bool serviceUnavailable
    {
      get;
    }
  }
}
