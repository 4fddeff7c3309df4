/*
 * Shows a landmark building behind the play area and replaces it with the next one as the player's
 * distance rises. Start builds a three-entry config table, subscribes to distance and game-start
 * events, creates the first building and then deactivates its own GameObject. Each distance event
 * compares the value against the current entry's height. Crossing it shows a floating reward
 * message, adds a score bonus and tweens the building out. The tween's completion callback then
 * instantiates the next building and tweens it in. currentIndex is the shared cursor into the
 * table, and once it reaches the end, distance checks stop.
 */
using System.Collections;
using UnityEngine;
using Social;
using Tasks;

public class BuildingBackController : MonoBehaviour
{
    /// <summary>
    /// The non-negative values match each building's position in buildList; BUILD_NONE is only the
    /// default of an unset config.
    /// </summary>
    public enum BuildingType
    {
        BUILD_NONE = -1,
        BUILD_BIG_BEN = 0,
        BUILD_LIBERTY = 1,
        BUILD_EIFFEL = 2
    }

    private const string BIG_BEN_MESSAGE_NAME = "Game/BuildingBack/BigBenMessage";

    private const string EIFFEL_MESSAGE_NAME = "Game/BuildingBack/EiffelMessage";

    private const string LIBERTY_MESSAGE_NAME = "Game/BuildingBack/LibertyMessage";

    private const int MIN_CAMERA_DISTANCE = 2;

    private const int MAX_CAMERA_DISTANCE = 6;

    /// <summary>
    /// BuildingBackConfig entries in the order the buildings appear; currentIndex and the reward
    /// switch index it directly.
    /// </summary>
    private ArrayList buildList;

    /// <summary>
    /// Index of the building whose height is being checked. It reaches buildList.Count after the
    /// last building is passed, which OnHeightChanged treats as finished.
    /// </summary>
    private int currentIndex;

    private ParallaxBuildingCamera parallaxBuildingCamera;

    private GameObject currentBuilding;

    /// <summary>
    /// One building's settings: height is the distance threshold for passing it, extraY its local Y
    /// offset, cameraDistance goes to the parallax camera, and spriteName, textWidth and textHeight
    /// feed the reward message.
    /// </summary>
    private class BuildingBackConfig
    {
        public string name = string.Empty;
        public string resourceName = string.Empty;
        public BuildingType type = BuildingType.BUILD_NONE;
        public float height;
        public float extraY;
        public int cameraDistance;
        public string spriteName = string.Empty;
        public int textWidth;
        public int textHeight;
    }

    /// <summary>
    /// Buildings are checked one at a time in this order. With heights 36, 72 and 100, a jump to
    /// distance 80 passes Big Ben on one distance event and Liberty on the next.
    /// </summary>
    private void Setup()
    {
        buildList = new ArrayList();
        BuildingBackConfig bigBen = new BuildingBackConfig
        {
            type = BuildingType.BUILD_BIG_BEN,
            height = 36f,
            extraY = 7.6f,
            name = "big_ben",
            cameraDistance = 1,
            resourceName = "BigBenBack",
            spriteName = "popup_big_ben_word",
            textWidth = 304,
            textHeight = 44
        };
        buildList.Add(bigBen);
        BuildingBackConfig liberty = new BuildingBackConfig
        {
            type = BuildingType.BUILD_LIBERTY,
            height = 72f,
            extraY = 0f,
            name = "liberty",
            cameraDistance = 4,
            resourceName = "LibertyBack",
            spriteName = "popup_liberty_word",
            textWidth = 390,
            textHeight = 46
        };
        buildList.Add(liberty);
        BuildingBackConfig eiffel = new BuildingBackConfig
        {
            type = BuildingType.BUILD_EIFFEL,
            height = 100f,
            extraY = -0.3f,
            name = "Eiffel",
            cameraDistance = 8,
            resourceName = "EiffelBack",
            spriteName = "popup_eiffel_word",
            textWidth = 390,
            textHeight = 46
        };
        buildList.Add(eiffel);
    }

    /// <summary>
    /// Listeners are removed only while the EventManager still exists.
    /// </summary>
    private void OnDestroy()
    {
        _DestroyCurrentBuiling();
        if (EventManager.exists)
        {
            EventManager.Instance.RemoveEventListener(VarKey.DISTANCE, OnHeightChanged);
            EventManager.Instance.RemoveEventListener(GameEvent.START_GAME, OnStartGame);
        }
    }

    /// <summary>
    /// parallaxBuildingCamera must be found and Setup must fill buildList before _GoNextBuilding,
    /// which uses both.
    /// </summary>
    private void Start()
    {
        parallaxBuildingCamera =
            GameObject.Find("parallaxBuildingRoot").GetComponent<ParallaxBuildingCamera>();
        EventManager.Instance.AddEventListener(VarKey.DISTANCE, OnHeightChanged);
        EventManager.Instance.AddEventListener(GameEvent.START_GAME, OnStartGame);
        Setup();
        currentIndex = 0;
        _GoNextBuilding();
        // Hides the controller right after the first building is created; the listeners added
        // above stay registered.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps the index of the building just passed to its configured reward, adds that to the score
    /// and returns it as label text. An index outside 0..2 gives a reward of 0, which is still
    /// passed to the score call.
    /// </summary>
    private string _GoNextRewardForIndex(int curIndex)
    {
        int reward = 0;
        switch (curIndex)
        {
            case 0:
                reward = SettingsManager.Instance.beyondBuildingReward1;
                break;
            case 1:
                reward = SettingsManager.Instance.beyondBuildingReward2;
                break;
            case 2:
                reward = SettingsManager.Instance.beyondBuildingReward3;
                break;
        }
        ScoreManager.Instance.AddScoreForBeyondBuilding(reward);
        return reward.ToString();
    }

    private void _MoveOut(int fromIndex)
    {
        if (currentBuilding == null)
        {
            return;
        }
        // The tween targets local position (0, extraY of the passed building) over 3 seconds, then
        // calls _MoveOutComplete on this GameObject.
        float endY = ((BuildingBackConfig)buildList[fromIndex]).extraY;

        Hashtable moveOutArgs = new Hashtable();
        moveOutArgs.Add(iTweenKey.LOCAL, true);
        moveOutArgs.Add(iTweenKey.MOVE, new Vector3(0.0f, endY));
        moveOutArgs.Add(iTweenKey.TIME, 3.0f);
        moveOutArgs.Add(iTweenKey.EASE_TYPE, iTween.EaseType.easeOutExpo);
        moveOutArgs.Add(iTweenKey.ON_COMPLETE, "_MoveOutComplete");
        moveOutArgs.Add(iTweenKey.ON_COMPLETE_TARGET, gameObject);
        iTween.MoveTo(currentBuilding, moveOutArgs);
    }

    /// <summary>
    /// currentIndex was already advanced in OnHeightChanged, so this builds and slides in the next
    /// building.
    /// </summary>
    private void _MoveOutComplete()
    {
        _GoNextBuilding();
        _MoveIn();
    }

    private void _MoveIn()
    {
        if (currentBuilding == null)
        {
            return;
        }
        // Places the new building 10 units to the left at its own Y offset, then eases it to X 0
        // over 1 second.
        Vector3 buildingPos = new Vector3(-10.0f, 0f);
        float endY = ((BuildingBackConfig)buildList[currentIndex]).extraY;
        currentBuilding.transform.localPosition = new Vector3(buildingPos.x, endY);

        Hashtable moveInArgs = new Hashtable();
        moveInArgs.Add(iTweenKey.LOCAL, true);
        moveInArgs.Add(iTweenKey.MOVE, new Vector3(0.0f, endY));
        moveInArgs.Add(iTweenKey.TIME, 1.0f);
        moveInArgs.Add(iTweenKey.EASE_TYPE, iTween.EaseType.easeOutExpo);
        iTween.MoveTo(currentBuilding, moveInArgs);
    }

    /// <summary>
    /// Destroys the previous instance, sets the parallax camera distance for this building, then
    /// instantiates its resource; currentIndex must be inside buildList.
    /// </summary>
    private void _GoNextBuilding()
    {
        BuildingBackConfig buildItem = (BuildingBackConfig)buildList[currentIndex];

        string resourceName = buildItem.resourceName;

        _DestroyCurrentBuiling();
        parallaxBuildingCamera.SetDistance(buildItem.cameraDistance);

        currentBuilding =
            ResourceManager.Instance.InstantiateByName(resourceName, gameObject.transform.position, gameObject);
        // For example, Eiffel sits at local Y -0.3 and Big Ben at 7.6.
        currentBuilding.transform.localPosition = new Vector3(0.0f, buildItem.extraY, 0.0f);
    }

    /// <summary>
    /// Each game start goes back to the first building, replacing whichever one was shown.
    /// </summary>
    private void OnStartGame(EventData evt)
    {
        currentIndex = 0;
        _GoNextBuilding();
    }

    private void OnHeightChanged(EventData evt)
    {
        // Nothing happens after every building has been passed, or in task mode.
        if (currentIndex >= buildList.Count || GameManager.Instance.gameType == Game.GameMode.TASK)
        {
            return;
        }
        float curHeight = VarManager.Instance.GetVar<float>(VarKey.DISTANCE);
        BuildingBackConfig item = (BuildingBackConfig)buildList[currentIndex];
        // Example: at index 0 with distance 40, 40 >= 36 passes Big Ben. The index becomes 1 and
        // the message shows Big Ben's sprite with reward 1.
        if (curHeight >= item.height)
        {
            // oldIndex keeps the passed building for the message, reward and move-out, because
            // currentIndex is advanced first.
            int oldIndex = currentIndex;
            currentIndex++;

            GameObject messageObject = ResourceManager.Instance.InstantiateByName("DriftingBuildingMessage", Vector3.zero, null);
            DriftingBuildingMessage driftingBuildingMessage = messageObject.GetComponent<DriftingBuildingMessage>();

            BuildingBackConfig oldItem = (BuildingBackConfig)buildList[oldIndex];
            driftingBuildingMessage.UseSprite(oldItem.spriteName, oldItem.textWidth, oldItem.textHeight);
            driftingBuildingMessage.UseLabel("+ " + _GoNextRewardForIndex(oldIndex));
            driftingBuildingMessage.SetMoveInPosition(new Vector3(0, 0));
            driftingBuildingMessage.MoveIn();

            // After the last building the reward message still appears, but no tween runs, so the
            // final building stays in place.
            if (currentIndex >= buildList.Count)
            {
                return;
            }
            _MoveOut(oldIndex);
        }
    }

    /// <summary>
    /// The null check makes repeated calls harmless; clearing the field lets _MoveOut and _MoveIn
    /// skip when nothing is shown.
    /// </summary>
    private void _DestroyCurrentBuiling()
    {
        if (currentBuilding != null)
        {
            Destroy(currentBuilding);
            currentBuilding = null;
        }
    }
}
