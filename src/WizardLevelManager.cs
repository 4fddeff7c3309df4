/*
 * Turns power-point changes in the current world into level-ups and chooses the popup shown
 * afterwards. Init subscribes one handler to each world's power-point variable. When the current
 * world's points reach the end of its current level, the world levels up and LEVEL_UP is
 * dispatched. The popup then opens either at once or after LEVEL_UP_READY, and closing it
 * dispatches LEVEL_UP_COMPLETED.
 */
using UnityEngine;
using Items;
using Social;
using Tasks;

public class WizardLevelManager : Singleton<WizardLevelManager>
{   
    /// <summary>
    /// When true, the level-up popup waits until LEVEL_UP_READY is dispatched.
    /// </summary>
    public bool waitForLevelUpAnimation = false;

    // Use this for initialization
    void Start()
    {
        GameObject.DontDestroyOnLoad(transform.gameObject);
    }

    /// <summary>
    /// The HasEventListener check lets Init run more than once without adding duplicate handlers.
    /// Worlds must already be registered in WorldManager.
    /// </summary>
    public void Init()
    {
        foreach (string worldName in WorldManager.Instance.worldNames)
        {
            if (!EventManager.Instance.HasEventListener(worldName + WorldDataKeys.POWER_POINT, OnWorldPowerPointChanged))
            {
                EventManager.Instance.AddEventListener(worldName + WorldDataKeys.POWER_POINT, OnWorldPowerPointChanged);
            }
        }
    }

    /// <summary>
    /// Also removes the one-shot popup and ready listeners, which may still be pending.
    /// </summary>
    void OnDestroy()
    {
        if (EventManager.exists)
        {
            EventManager.Instance.RemoveEventListener(GameEventName.CLOSED, OnLevelPopupClosed);
            EventManager.Instance.RemoveEventListener(GameEvent.LEVEL_UP_READY, OnLevelUpReady);

            if (WorldManager.exists)
            {
                foreach (string worldName in WorldManager.Instance.worldNames)
                {
                    EventManager.Instance.RemoveEventListener(worldName + WorldDataKeys.POWER_POINT, OnWorldPowerPointChanged);
                }
            }
        }
    }

    void OnWorldPowerPointChanged(EventData evt)
    {
        World currentWorldData = WorldManager.Instance.currentWorld;

        // All worlds share this handler, so events for any other world are ignored.
        if (evt.type != (currentWorldData.id + WorldDataKeys.POWER_POINT)) { return; }

        int powerPoint = VarManager.Instance.GetVar<int>(currentWorldData.id + WorldDataKeys.POWER_POINT);

        Level towerLevel = currentWorldData.currentLevel;

        if (towerLevel == null) { return; }

        // Example: a level with startValue 10 and levelValue 20 completes at 30 points; below that
        // only the next star is shown. One event raises at most one level.
        if (powerPoint >= (towerLevel.startValue + towerLevel.levelValue))
        {   
            currentWorldData.DoLevelUp();
            _LevelUp();
        }
        else
        {
            EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.SHOW_NEXT_STAR, null));
        }
    }

    void _LevelUp()
    {
        EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.LEVEL_UP, null));

        // The listener is added for each level-up and removed in OnLevelUpReady, so it handles a
        // single ready event.
        if (waitForLevelUpAnimation)
        {
            EventManager.Instance.AddEventListener(GameEvent.LEVEL_UP_READY, OnLevelUpReady);
        }
        else
        {
            ShowLevelPopup();
        }
    }

    void OnLevelUpReady(EventData evt)
    {
        EventManager.Instance.RemoveEventListener(GameEvent.LEVEL_UP_READY, OnLevelUpReady);
        ShowLevelPopup();
    }

    void ShowLevelPopup()
    {
        EventManager.Instance.AddEventListener(GameEventName.CLOSED, OnLevelPopupClosed);

        World currentWorldData = WorldManager.Instance.currentWorld;
        // Read after DoLevelUp, so 1 means the world's first level was just completed.
        int currentLevel = VarManager.Instance.GetVar<int>(currentWorldData.id);

        // 1st level up
        if (currentLevel == 1)
        {
            bool allWorldsSecondLevel = true;
            foreach (string worldName in WorldManager.Instance.worldNames)
            {
                World worldData = WorldManager.Instance.GetWorldByName(worldName);
                // Worlds without levels are skipped, so they never block this check.
                if (worldData.levelCount > 0 && VarManager.Instance.GetVar<int>(worldName) < 1)
                {
                    allWorldsSecondLevel = false;
                    break;
                }
            }

            if (allWorldsSecondLevel)
            {
                PopupManager.Instance.openPopup(PopupKey.ALL_VALIDATED, false);
            }
            else
            {
                PopupManager.Instance.openPopup(PopupKey.NEXT_WORLD, false);
            }
        }
        else if (currentWorldData.finalLevelCompleted)
        {
            if (allWorldsCompleted)
            {
                PopupManager.Instance.openPopup(PopupKey.VICTORY, false);
            }
            else
            {
                PopupManager.Instance.openPopup(PopupKey.NEXT_WORLD, false);
            }
        }
        else
        {
            PopupManager.Instance.openPopup(PopupKey.NEXT_WORLD, false);
        }
    }

    /// <summary>
    /// Removes itself, so only the first CLOSED event after the popup opens completes the level-up.
    /// </summary>
    void OnLevelPopupClosed(EventData evt)
    {
        EventManager.Instance.RemoveEventListener(GameEventName.CLOSED, OnLevelPopupClosed);

        EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.LEVEL_UP_COMPLETED, null));
    }

    /// <summary>
    /// True only if every registered world has reached its level count; a world with no levels
    /// counts as completed.
    /// </summary>
    public bool allWorldsCompleted
    {
        get
        {
            bool allWorldComplted = true;
            foreach (string worldName in WorldManager.Instance.worldNames)
            {
                World worldData = WorldManager.Instance.GetWorldByName(worldName);
                if (!worldData.finalLevelCompleted)
                {
                    allWorldComplted = false;
                    break;
                }
            }

            return allWorldComplted;
        }
    }
}
