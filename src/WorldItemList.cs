/*
 * Builds and sizes the card for one world. Assigning world subscribes to that world's completion,
 * failure, mission-assigned and level-up events, and most of them lead to _RefreshTable, which
 * tweens the card sprite's height. _UpdateTableContents fills the SubMenu with the world's
 * missions or with a locked/unlocked description and the previous world's level effects. Table
 * repositions tween the card to the content height, while _HandleTableHeightUpdate keeps the name
 * plate's clip region in step with the sprite height. Finished mission renderers are tracked so
 * they can be removed one at a time or all finished together.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;
using Common;
using Game;
using Items;
using Social;
using Tasks;
using Text;

public class WorldItemList : MonoBehaviour {

	public event Action<World> MissionFinishedForWorld;

	/// <summary>
	/// Bottom padding added under the measured table bounds in _HandleTableReposition; the smaller
	/// value applies when a diploma seal is visible.
	/// </summary>
	private const float _borderBottomPx = 80f;
	private const float _borderBottomPxPart = 38f; 
    private World _world;
    /// <summary>
    /// Set once _Init has located the child objects; every path that needs them checks this first.
    /// </summary>
    private bool _awake;

    private GameObject _worldCard;
    private UISprite _sprite;
    private UIPanel _namePlate;
    /// <summary>
    /// Computed in _Init from the card and name-plate layout, and used to turn a sprite height into
    /// a clip height.
    /// </summary>
    private float _offset;
    private UIDelegateButton _openDiplomaButton;

    private SubMenu _subMenu;
    private UIRelativeTable _uiRelativeTable;

    /// <summary>
    /// Text colors for the description of an unlocked world and of a locked world.
    /// </summary>
    private Color _unlockedColor = new Color(0.7372549f, 0.13725491f, 0.2901961f, 1);
    private Color _lockedColor = new Color(0.2901961f, 0.03137255f, 0.003921569f, 1);

    /// <summary>
    /// Null until a mission list is first built by _StoreFinishedMissionRenderers.
    /// </summary>
    private List<MissionRenderer> _finishedMissionRenderers;


    public World world {
        get { return _world; }
        // _SetWorld dereferences the value, so a world must not be null.
        set { _SetWorld(value); }
    }

	/// <summary>
	/// The finished mission renderers of the current world.
	/// </summary>
	/// <value>The mission renderers.</value>
	public MissionRenderer[] missionRenderers {
		// Returns a copy of the list; it is only available once a mission list has been built.
		get { return _finishedMissionRenderers.ToArray(); }
	}

    // Use this for initialization
    void Start ()
    {
        // Skipped when the world setter already ran _Init. WorldItemListContainer assigns world
        // right after instantiating, which happens before Start.
        if (!_awake) { _Init(); }
    }

    void OnDestroy() {
        if (_world != null) {
            _world.Completed -= _HandleWorldCompleted;
            _world.Failed -= _HandleWorldCompleted;
            if (Singleton<EventManager>.exists) {
                Singleton<EventManager>.Instance.RemoveEventListener( _world.id + StringTable.worldMissionAssignedEvent(), _HandleWorldMissionAssigned );
                Singleton<EventManager>.Instance.RemoveEventListener( GameEvent.LEVEL_UP_COMPLETED, _UpdateDiplomaContents);
            }
        }
        // _Init's listeners, added with or without a world.
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener( PowerUpCastEvent.SHOW_DIPLOMA, _UpdateContainerHeight );
            Singleton<EventManager>.Instance.RemoveEventListener( StringTable.var_previousWorldUnlocked(), _HandlePreviousWorldUnlockChange );
        }

        if (_uiRelativeTable) {
            _uiRelativeTable.onReposition -= _HandleTableReposition;
        }

        if (_openDiplomaButton != null) {
            _openDiplomaButton.Release -= _HandleOpenDiplomaButtonRelease;
        }
    }
	
    /// <summary>
    /// Locates the card, sprite, name plate, submenu and table, and decides whether a diploma
    /// button exists. It runs lazily from Start and from the tween path, because the world can be
    /// set before Start.
    /// </summary>
    private void _Init() {
        if (_awake) {return;}

        _worldCard = ObjectFinder.FindChildByName( gameObject, StringTable.worldItemCardName() );
        _sprite = _worldCard.GetComponent<UISprite>();
        GameObject worldDiplomaButton = ObjectFinder.FindChildByName( gameObject, StringTable.worldDiplomaButtonName() );

        // The diploma button gets a delegate only when the previous-world-unlocked variable exists
        // and is false. Otherwise it is hidden, and _HandlePreviousWorldUnlockChange never shows
        // it again, because _openDiplomaButton stays null.
        if (
            Singleton<VarManager>.Instance.HasVar( StringTable.var_previousWorldUnlocked() ) &&
            !Singleton<VarManager>.Instance.GetVar<bool>( StringTable.var_previousWorldUnlocked() )
        ) {
                    _openDiplomaButton = worldDiplomaButton.AddComponent<UIDelegateButton>();
                _openDiplomaButton.Release += _HandleOpenDiplomaButtonRelease;
        }
        else {
            worldDiplomaButton.SetActive(false);
        }

        _namePlate = ObjectFinder.FindInChildrenByName<UIPanel>( gameObject, StringTable.namePlateName() );

        float cardY               = _worldCard.transform.localPosition.y;
        float cardHeight          = _sprite.height;
        float namePlateY          = _namePlate.transform.localPosition.y;
        float namePlateClipHeight = _namePlate.baseClipRegion.w;
        // Example: a card of height 300 at y 0, with clip height 250 and plate y -10, gives 300 -
        // 0 - (250 + 10) = 40. _HandleTableHeightUpdate at height 300 then yields 300 - 10 - 40 =
        // 250, the starting clip height.
        _offset       = cardHeight - cardY - (namePlateClipHeight - namePlateY);
        _subMenu            = _namePlate.gameObject.GetComponentInChildren<SubMenu>();
        _uiRelativeTable    = _subMenu.gameObject.GetComponent<UIRelativeTable>();

        // These two listeners do not depend on the world, so OnDestroy removes them whether or not
        // a world was set.
        Singleton<EventManager>.Instance.AddEventListener( PowerUpCastEvent.SHOW_DIPLOMA, _UpdateContainerHeight );
        Singleton<EventManager>.Instance.AddEventListener( StringTable.var_previousWorldUnlocked(), _HandlePreviousWorldUnlockChange);

        _awake = true;
    }

    public void UpdateTable() {
        _RefreshTable();
    }

    private void _RefreshTable() {
        if (!_awake) { _Init(); }
        // Tweens the card toward 80 under a named tween. Unlike the reposition tween, a named
        // tween also gets an update target.
        _TweenHeightParam(80f, StringTable.tableHeightUpdateName());
    }

    /// <summary>
    /// Tweens a value from the sprite's current height to heightParam over 0.3 s with an
    /// ease-out-expo curve, sending completion to this gameObject.
    /// </summary>
    private void _TweenHeightParam(float heightParam, string tweenName = "") {
        if (!_awake) { _Init(); }

        // Stops any running tween on this object first, so the new target does not compete with
        // one already in progress.
        iTween.Stop( gameObject );
        Hashtable options = new Hashtable();
        options.Add( StringTable.from(), _sprite.height );
        options.Add( StringTable.to(), heightParam );
        options.Add( StringTable.time(), 0.3f );
        options.Add( StringTable.easetype(), iTween.EaseType.easeOutExpo );
        options.Add( StringTable.islocal(), true );
        options.Add( StringTable.oncomplete(), StringTable.heightControllerOnComplete() );
        options.Add( StringTable.oncompletetarget(), gameObject );
        if (!String.IsNullOrEmpty(tweenName)) {
            options.Add( StringTable.name(), tweenName );
            options.Add( StringTable.onupdatetarget(), gameObject );
        }

        iTween.ValueTo( gameObject, options );
    }

    private void _HandleTableHeightUpdate(float height) {
        // UISprite height is an integer, so the fraction is dropped: 123.7 becomes 123.
        _sprite.height = (int)height;

        float namePlateY = _namePlate.transform.localPosition.y;
        float totalHeight = height + namePlateY - _offset;

        DiplomaRenderer diploma = _uiRelativeTable.GetComponentInChildren<DiplomaRenderer>();
        // A visible seal adds 42 to any height above 42; heights of 42 or less stay unchanged.
        if (diploma != null && diploma.sealVisible) {
            float offsetHt = 42f;
            if ( totalHeight > offsetHt) {
                totalHeight += offsetHt;
            }
        }
        
        Vector4 bcr = _namePlate.baseClipRegion;
        bcr.w = totalHeight;
        // Setting height w with centre y at minus half keeps the clip region's top edge at the
        // panel origin, so the region grows downward; a height of 270 gives y -135.
        bcr.y = -totalHeight/2.0f;

        _namePlate.baseClipRegion = bcr;
    }

    /// <summary>
    /// Rebuilds the submenu for the assigned world; without a world it does nothing.
    /// </summary>
    private void _UpdateTableContents() {
        if (world == null) {
            return;
        }

        // Subscribes to repositioning only while the table has no children, that is, on the first
        // fill.
        if (_uiRelativeTable.children.Count <= 0) {
            _uiRelativeTable.onReposition += _HandleTableReposition;
        }

        if (world.unlocked && world.unlockShown) {
            // A group already stored in WorldManager for this world is reused as it is, and this
            // path leaves the finished-renderer list untouched.
            MenuGroup storedGroup = Singleton<WorldManager>.Instance.GetMenuGroup(world.id);
            if (storedGroup == null) {
                MenuGroup missionGroup = new MenuGroup(StringTable.menuGroupWorldMissions(), -1);
                missionGroup.AddMenuItem(new DividerItem(world.id, StringTable.menuItemDivider()));
                int missionCount = 0;
                // Each of the three suffixed missions is added only if MissionManager knows it, so
                // the group holds zero to three missions.
                if (Singleton<MissionManager>.Instance.GetMissionByVarName(world.id + StringTable.missionSuffixFirst()) != null) {
                    missionGroup.AddMenuItem(new MenuMissionItem(world.id + StringTable.missionSuffixFirst(), StringTable.menuItemMission()));
                    missionCount++;
                }
                if (Singleton<MissionManager>.Instance.GetMissionByVarName(world.id + StringTable.missionSuffixSecond()) != null) {
                    missionGroup.AddMenuItem(new MenuMissionItem(world.id + StringTable.missionSuffixSecond(), StringTable.menuItemMission()));
                    missionCount++;
                }
                if (Singleton<MissionManager>.Instance.GetMissionByVarName(world.id + StringTable.missionSuffixThird()) != null) {
                    missionGroup.AddMenuItem(new MenuMissionItem(world.id + StringTable.missionSuffixThird(), StringTable.menuItemMission()));
                    missionCount++;
                }
                // With no missions, a placeholder text naming the world takes their place.
                if (missionCount <= 0) {
                    missionGroup.AddMenuItem(new MenuPlaceholderItem(LanguageManager.Gets(StringTable.lang_noMissionsForWorld()).Replace(StringTable.worldNamePlaceholder(), world.GetName()), StringTable.menuItemPlaceholder()));
                }
                missionGroup.AddMenuItem(new MenuWorldItem(world.id, StringTable.menuItemWorld()));
                _subMenu.CreateSubMenu(missionGroup);
                // Must follow CreateSubMenu, because it collects MissionRenderers from the
                // children just built.
                _StoreFinishedMissionRenderers();
            }
            else {
                _subMenu.CreateSubMenu(storedGroup);
            }
        }
        else {
            // Covers both a locked world and one that is unlocked but whose unlock has not been
            // shown; the divider title and the colored description differ between the two.
            MenuGroup lockedGroup = new MenuGroup(StringTable.menuGroupLockedWorld(), -1);
            if (!world.unlocked) {
                lockedGroup.AddMenuItem(new DividerItem(StringTable.worldLockedTitle(), StringTable.menuItemDivider()));
            }
            else {
                lockedGroup.AddMenuItem(new DividerItem(StringTable.worldUnlockedTitle(), StringTable.menuItemDivider()));
            }

            // Walks the world list up to this world and keeps the entry just before it; for the
            // first world the name stays empty.
            string previousWorldName = string.Empty;
            foreach (string worldName in Singleton<WorldManager>.Instance.worldNames) {
                if (worldName == world.id) {
                    break;
                }
                previousWorldName = worldName;
            }
            World previousWorld = Singleton<WorldManager>.Instance.GetWorldByName(previousWorldName);

            if (!world.unlocked) {
                lockedGroup.AddMenuItem(new ColoredMenuTextItem(LanguageManager.Gets(StringTable.lang_worldLockedDesc()).Replace(StringTable.previousWorldNamePlaceholder(), previousWorld.GetName()).Replace(StringTable.worldNamePlaceholder(), world.GetName()), _lockedColor, StringTable.menuItemColoredText()));
            }
            else {
                lockedGroup.AddMenuItem(new ColoredMenuTextItem(LanguageManager.Gets(StringTable.lang_worldUnlockedDesc()).Replace(StringTable.previousWorldNamePlaceholder(), previousWorld.GetName()).Replace(StringTable.worldNamePlaceholder(), world.GetName()), _unlockedColor, StringTable.menuItemColoredText()));
            }

            // A world that is unlocked but not yet shown lists the effects of the previous world's
            // previous level instead of its current level.
            Level level = previousWorld.currentLevel;
            if (world.unlocked && !world.unlockShown) {
                level = previousWorld.previousLevel;
            }
            // Each effect becomes a menu item carrying this world's unlocked state.
            if (level.effects != null) {
                foreach (LevelEffect effect in level.effects) {
                    EffectMenuItem effectItem = new EffectMenuItem(effect.varName, StringTable.menuItemEffect());
                    effectItem.unlocked = world.unlocked;
                    lockedGroup.AddMenuItem(effectItem);
                }
            }
            _subMenu.CreateSubMenu(lockedGroup);
        }
        ObjectFinder.AddFontChanger(gameObject);
    }
    
    /// <summary>
    /// Moves every per-world subscription from the old world to the new one, so each handler stays
    /// registered once, then refreshes the table.
    /// </summary>
    private void _SetWorld(World newWorld) {
        if (_world != null) {
            _world.Completed -= _HandleWorldCompleted;
            _world.Failed    -= _HandleWorldCompleted;
            Singleton<EventManager>.Instance.RemoveEventListener( _world.id + StringTable.worldMissionAssignedEvent(), _HandleWorldMissionAssigned );
            Singleton<EventManager>.Instance.RemoveEventListener( GameEvent.LEVEL_UP_COMPLETED, _UpdateDiplomaContents);
        }

        _world = newWorld;
        _world.Completed += _HandleWorldCompleted;
        _world.Failed    += _HandleWorldCompleted;
        Singleton<EventManager>.Instance.AddEventListener(_world.id + StringTable.worldMissionAssignedEvent(), _HandleWorldMissionAssigned);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.LEVEL_UP_COMPLETED, _UpdateDiplomaContents);

        _RefreshTable();
    }

    private void _StoreFinishedMissionRenderers() {
        // Tears down the old renderers before the new ones are collected.
        if (_finishedMissionRenderers != null) {
            _RemoveFinishedMissionRenderers();
        }

        // GetComponentsInChildren skips inactive objects by default. Old renderers were
        // deactivated during removal, so only the new ones are gathered.
        _finishedMissionRenderers = new List<MissionRenderer>(_subMenu.gameObject.GetComponentsInChildren<MissionRenderer>());

        if (_finishedMissionRenderers != null) {        
            foreach (MissionRenderer mi in _finishedMissionRenderers) {
                mi.OnNoNewMissionAvailable += _HandleNoMissionsAvailableForWorld;
            }
        }
    }
    
    private void _RemoveFinishedMissionRenderers() {
        if (_finishedMissionRenderers != null) {
            // Iterates over a copy, because _CleanupFinishedMissionRenderer removes entries from
            // the list being walked.
            MissionRenderer[] mros = _finishedMissionRenderers.ToArray();
            foreach(MissionRenderer mr in mros) {
                _CleanupFinishedMissionRenderer(mr);
            }
        }
    }
    
    private void _CleanupFinishedMissionRenderer(MissionRenderer mr) {
        if (mr != null) {
            mr.OnNoNewMissionAvailable -= _HandleNoMissionsAvailableForWorld;
            if (_finishedMissionRenderers.Contains(mr)) {
                _finishedMissionRenderers.Remove(mr);
            }
            // Destroy only takes effect after the current frame's update, so deactivating first
            // removes the object from active searches at once.
            mr.gameObject.SetActive(false);
            UnityEngine.Object.Destroy(mr.gameObject);
        }
    }

    private void _HandleNoMissionsAvailableForWorld(MissionRenderer mr) {
        _CleanupFinishedMissionRenderer(mr);

        // If other renderers remain, the table is only laid out again; once the last one is gone,
        // the whole card is refreshed.
        if (_finishedMissionRenderers.Count > 0) {
            _uiRelativeTable.repositionNow = true;
        }
        else {
            _RefreshTable();
        }
    }

    private void _UpdateContainerHeight(EventData e) {
        // Re-applies the clip height at the current sprite height, for example to add the seal
        // allowance once the diploma shows.
        _HandleTableHeightUpdate(_sprite.height);
    }

    private void _HandleWorldCompleted(ProgressItem item) {
        _RefreshTable();
    }

    private void _UpdateDiplomaContents(EventData e) {
        // Only after the world's final level is completed is every remaining tracked mission
        // finished through MissionManager, followed by a refresh.
        if (_world.finalLevelCompleted && _finishedMissionRenderers != null && _finishedMissionRenderers.Count > 0) {
            MissionRenderer[] fmrs = _finishedMissionRenderers.ToArray();
            foreach (MissionRenderer fmr in fmrs) {
                // The mission is read before cleanup destroys its renderer.
                Achievement mission = fmr.mission;
                _CleanupFinishedMissionRenderer(fmr);
                Singleton<MissionManager>.Instance.FinishMission(mission);
            }
            _RefreshTable();
        }
    }

    /// <summary>
    /// Sizes the card to the table's content. Bounds of 500 tween to 538 with a visible seal or to
    /// 580 without. The unnamed tween sets no update target.
    /// </summary>
    private void _HandleTableReposition() {
        // Conditional for adding the extra size.
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds ( _worldCard.transform, _uiRelativeTable.transform );
        Vector3 size = _sprite.localSize;
        DiplomaRenderer diploma = _uiRelativeTable.GetComponentInChildren<DiplomaRenderer>();
        if (diploma != null && diploma.sealVisible) {
            size.y = bounds.size.y + _borderBottomPxPart;
        }
        else {
            size.y = bounds.size.y + _borderBottomPx;
        }
        _TweenHeightParam(size.y, string.Empty);
    }

    private void _HandleWorldMissionAssigned(EventData e) {
        _RefreshTable();
    }

    private void _HandlePreviousWorldUnlockChange(EventData e) {
        if (_openDiplomaButton != null) {
            // Shows the diploma button only while the variable exists and is false, the same test
            // used in _Init.
            _openDiplomaButton.gameObject.SetActive( Singleton<VarManager>.Instance.HasVar( StringTable.var_previousWorldUnlocked() ) && !Singleton<VarManager>.Instance.GetVar<bool>( StringTable.var_previousWorldUnlocked() ));
        }
    }

    private void _HandleOpenDiplomaButtonRelease(UIDelegateButton button, object o) {
        Singleton<PopupManager>.Instance.openPopup( StringTable.popupIdDiploma(), false );
    }

}
