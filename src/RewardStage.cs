/*
 * Tracks an energy meter fed by brick placement, combos, width, pounding, drag-down and
 * checkpoints, and runs a reward stage once the meter crosses level thresholds. Energy lives in a
 * VarManager float keyed by StringTable.ld() and is capped at the level-three threshold. Each
 * display refresh recomputes the stage level from that energy. Entering the stage fixes a brick
 * type from the level and turns spawned bricks into gem bricks with coin overlays, while an iTween
 * value tween drains energy toward zero. Checkpoints halt and restart the drain, and the stage
 * ends when energy is empty at a checkpoint end or on resume. A termination variant enters the
 * same stage after turning health into energy.
 */
using UnityEngine;
using System.Collections;
using Text;
using Tasks;
using Items;
using Social;
using Game;

public class RewardStage : Singleton<RewardStage> {
    public int rewardStageBrickType{ get{ return _rewardStageBrickType; } }
    public bool terminating { get { return _terminating; } set { _terminating = value; } }
    /// <summary>
    /// True only during a normal stage; a termination stage is in stage but not rewarding.
    /// </summary>
    public bool rewarding { get { return inStage && !terminating; } }
    public bool inStage { get { return _inStage; } }
    public bool raiseEnergy { get { return _raiseEnergy; } }
    /// <summary>
    /// Set when a checkpoint is reached or the brick limit is hit during termination with the ji
    /// var at 1 or more; while set, StartRewardStageForTermination does nothing. Cleared on new
    /// game, on extra life, or at the end of a termination stage.
    /// </summary>
    private bool _terminationStageJumpedTheCheckpoint;
    private bool _inStage;
    private bool _raiseEnergy;
    private bool _terminating;
    /// <summary>
    /// Guards the one-time termination energy bonus; only a new game resets it.
    /// </summary>
    private bool _eaglePainted;
    /// <summary>
    /// Taken from the per-level settings on entry, or -1 with no level; only a positive value turns
    /// bricks into gems.
    /// </summary>
    private int _rewardStageBrickType;
    private ItemLevel _stageLevel;
    private GameObject _fullerEnergy;
    /// <summary>
    /// The converted brick awaiting placement; only its placement pays coins in _HandleBrickPlaced.
    /// </summary>
    private Brick _lastBrick;
    private GameObject _rewardEffect;
    private GameObject _egg;
    private UISprite _whiteFilled;
    private DriftingMessagePanel _driftingMessagePanel;
    /// <summary>
    /// While true, spawned bricks are ignored; entering the stage clears it, and the first spawn
    /// after the stage ends sets it again.
    /// </summary>
    private bool _enterSoon = true;

    public bool canEnterStage{
        get{
            return !_inStage && _stageLevel > 0;
        }
    }
    public ItemLevel stageLevel
	{
		get { return _stageLevel; }
	}

    /// <summary>
    /// Order matters: _egg and _rewardEffect must be assigned before _ResetStage, which moves the
    /// effect, hides the egg and refreshes the meter to zero.
    /// </summary>
    void Start()
    {
	    gameObject.AddComponent<RewardAnimator>();
        _egg = GameObject.Find(StringTable.Vy());
        _whiteFilled = GameObject.Find(StringTable.VZ()).GetComponent<UISprite>();
        _fullerEnergy = Singleton<SceneManager>.Instance.GetObject(StringTable.Vz());
        _egg.SetActive(false);
        _rewardEffect = Singleton<ResourceManager>.Instance.InstantiateByName(StringTable.JS());
        _rewardEffect.transform.SetParent(ObjectFinder.FindChildByName(_fullerEnergy, StringTable.vA()).transform, false);
        _ResetStage(0.0f);
        _terminationStageJumpedTheCheckpoint = false;

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleStartNewGameGameEvent);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.EXTRA_LIFE, _HandleUseHealthEvent);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_LIMIT, _HandleBrickLimit);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ANIM_END, _HandleRewardStageAnimEnd);
    }

    void OnDestroy()
    {
        if(Singleton<EventManager>.exists)
        {
		    Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleStartNewGameGameEvent);
		    Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.EXTRA_LIFE, _HandleUseHealthEvent);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_LIMIT, _HandleBrickLimit);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ANIM_END, _HandleRewardStageAnimEnd);
        }
    }

    public void AddEnergyForBrick(Brick brick)
    {
        // Energy is the base per brick times the brick-type multiplier times a bonus that grows
        // linearly with the kH var; e.g. base 1, multiplier 2 and bonus 1 + 0.1 × 3 = 1.3 give
        // 2.6.
        float basicAddition = Singleton<SettingsManager>.Instance.energyPerBrick;
        float typeMultiplier = _GetTypeMultiplier(brick);
        float villageLevelBonus = Singleton<SettingsManager>.Instance.energyAddition + Singleton<SettingsManager>.Instance.energyAdditionInc * Singleton<VarManager>.Instance.GetVar<int>(StringTable.kH());
        float addition = basicAddition * typeMultiplier * villageLevelBonus;
        _AddEnergyInternal(addition);
    }

    public void AddEnergyForCombo(int comboCount)
    {
        // Adds the fixed combo energy once the count reaches the threshold; smaller combos add
        // nothing.
        if(comboCount >= Singleton<SettingsManager>.Instance.comboThresholdToAddEnergy)
        {
            _AddEnergyInternal(Singleton<SettingsManager>.Instance.energyOfCombo);
        }
    }

    public void AddEnergyForWidthEx(int widthEx)
    {
        if(widthEx > 0)
        {
            // Scales linearly: a widthEx of 3 adds three times energyOfWidthEx.
            _AddEnergyInternal(Singleton<SettingsManager>.Instance.energyOfWidthEx * widthEx);
        }
    }

    public void AddEnergyForPoundedBrick(float playedSpeed)
    {
        // Strictly above the threshold; a brick placed at exactly that speed adds nothing.
        if(playedSpeed > Singleton<SettingsManager>.Instance.poundSpeedThreshold)
        {
            _AddEnergyInternal(Singleton<SettingsManager>.Instance.energyOfPoundedBrick);
        }
    }

    public void AddEneryForDragDown(float dragDown)
    {
        if(dragDown > 0.0f)
        {
            _AddEnergyInternal(Singleton<SettingsManager>.Instance.dragDownEnergyMultiplier * dragDown);
        }
    }

    /// <summary>
    /// Unlike _AddEnergyInternal, this also rejects zero and negative amounts. Without force it
    /// stores and displays the capped value at once; with force it sets _raiseEnergy and tweens the
    /// meter up instead, without writing the var here.
    /// </summary>
    public void AddEnergy(float energyAddition, bool force = false)
    {
        if(energyAddition <= 0.0f || _inStage)
        {
            return;
        }

        // Nothing is added once the meter is full.
        if(Singleton<VarManager>.Instance.GetVar<float>(StringTable.ld()) < Singleton<SettingsManager>.Instance.rewardStageEnergyLv3)
        {
            float newValue = Singleton<VarManager>.Instance.GetVar<float>(StringTable.ld()) + energyAddition;
            // Caps at the level-three threshold: with cap 100, current 95 and addition 10, the
            // result is 100, not 105.
            float updateVal = newValue > Singleton<SettingsManager>.Instance.rewardStageEnergyLv3 ? Singleton<SettingsManager>.Instance.rewardStageEnergyLv3 : newValue;
			if(force)
			{
				_raiseEnergy = true;
				_StartProgressAnimation(updateVal);
			}
			else
			{
            	Singleton<VarManager>.Instance.SetVar<float>(StringTable.ld(), updateVal);
            	_UpdateProgressDisplay(updateVal);
			}
        }
    }

    private void _ShowLevelMessage()
    {
        // Spawns the message under the parent found by name, 14 units above the al height var, and
        // starts its move-in, passing this object and a StringTable name.
        GameObject messageParent = GameObject.Find(StringTable.sR());
        GameObject effectUp = Singleton<ResourceManager>.Instance.InstantiateByName(StringTable.hs(), messageParent.transform.position, messageParent);
        float height = Singleton<VarManager>.Instance.GetVar<float>(StringTable.al()) + 14.0f;
        effectUp.transform.localPosition = new Vector3(-1.0f, height, 8f);
        _driftingMessagePanel = effectUp.GetComponent<DriftingMessagePanel>();
        _driftingMessagePanel.StartMoveIn(gameObject, StringTable.TN(), 0.0f);
    }

    private void _HandleLevelMessageMoveInCompleted()
    {
        // Null when no message has been shown; otherwise hands the panel from moving in to
        // drifting out.
        if(_driftingMessagePanel != null)
        {
            _driftingMessagePanel.drifting = true;
            _driftingMessagePanel.StartMoveOut(gameObject, StringTable.TO(), 1.6f);
        }
    }

    private void _HandleLevelMessageMoveOutCompleted()
    {
        if(_driftingMessagePanel != null)
        {
            // Destroys the panel's whole object, not just the component.
            UnityEngine.Object.Destroy(_driftingMessagePanel.gameObject);
        }
    }

    public void EnterRewardStage()
    {
        // Needs a level of at least one, so the meter must first reach rewardStageEnergyLv1; calls
        // made while in stage are ignored.
        if(_inStage || _stageLevel <= 0)
        {
            return;
        }

        _ShowLevelMessage();
        _EnterRewardStage();
    }

    public void Pause()
    {
        // Stops only the drain tween. Resume reads the stored energy and restarts the drain from
        // it, or ends the stage if none is left.
        if(_inStage)
        {
            _StopProgressAnimation();
        }
    }

    public void Resume()
    {
        if(_inStage)
        {
            float energy = Singleton<VarManager>.Instance.GetVar<float>(StringTable.ld());
            if(energy > 0.0f)
            {
                _StartProgressAnimation(0.0f);
            }
            else
            {
                _EndRewardStage(0.0f);
            }
        }
    }

    /// <summary>
    /// Bricks in the state named by StringTable.sd() use a multiplier per gem level 0 to 3; other
    /// states, null state data or any other level fall back to the normal multiplier.
    /// </summary>
    private float _GetTypeMultiplier(Brick brick)
    {
        float multiplier = Singleton<SettingsManager>.Instance.normalBrickEnergyMultiplier;
        if(brick.state == StringTable.sd())
        {
            GemStateData bstateData = (GemStateData)brick.stateData;
            if(bstateData != null)
            {
                switch(bstateData.level)
                {
                    case 0: return Singleton<SettingsManager>.Instance.goldenBrickEnergyMultiplier;
                    case 1: return Singleton<SettingsManager>.Instance.eneraldEnergyMultiplier;
                    case 2: return Singleton<SettingsManager>.Instance.saphierEnergyMultiplier;
                    case 3: return Singleton<SettingsManager>.Instance.rubyEnergyMultiplier;
                }
            }
        }
        return multiplier;
    }

	/// <summary>
	/// Same capping as AddEnergy, but it doesn't reject zero or negative amounts and never tweens.
	/// It returns early in stage, which is why StartRewardStageForTermination adds its energy
	/// before entering.
	/// </summary>
	private void _AddEnergyInternal(float energyAddition)
    {
        if(_inStage)
        {
            return;
        }

        if(Singleton<VarManager>.Instance.GetVar<float>(StringTable.ld()) < Singleton<SettingsManager>.Instance.rewardStageEnergyLv3)
        {
            float newValue = Singleton<VarManager>.Instance.GetVar<float>(StringTable.ld()) + energyAddition;
            float updateVal = newValue > Singleton<SettingsManager>.Instance.rewardStageEnergyLv3 ? Singleton<SettingsManager>.Instance.rewardStageEnergyLv3 : newValue;
            Singleton<VarManager>.Instance.SetVar<float>(StringTable.ld(), updateVal);
            _UpdateProgressDisplay(updateVal);
        }
    }

    /// <summary>
    /// Thresholds are checked in rising order, so the highest one met wins: with 30, 60 and 100,
    /// energy 70 gives LV2 and energy 20 gives NONE.
    /// </summary>
    private void _UpdatelevelOfStageByEnergy(float energy)
    {
        _stageLevel = ItemLevel.NONE;
        if(energy >= Singleton<SettingsManager>.Instance.rewardStageEnergyLv1)
        {
            _stageLevel = ItemLevel.LV1;
        }
        if(energy >= Singleton<SettingsManager>.Instance.rewardStageEnergyLv2)
        {
            _stageLevel = ItemLevel.LV2;
        }
        if(energy >= Singleton<SettingsManager>.Instance.rewardStageEnergyLv3)
        {
            _stageLevel = ItemLevel.LV3;
        }
    }

    /// <summary>
    /// Refreshes the meter with the given energy, then during termination shows the egg once the
    /// fill fraction drops below flashBar; e.g. cap 100, energy 20 and flashBar 0.25 give 0.2,
    /// which shows it.
    /// </summary>
    private void _UpdateProgressDisplayCallback(float energy)
    {
        _UpdateProgressDisplay(energy);
        float progress = energy/Singleton<SettingsManager>.Instance.rewardStageEnergyLv3;
        if(_terminating && progress < Singleton<SettingsManager>.Instance.flashBar)
        {
            _egg.SetActive(true);
        }
    }

    /// <summary>
    /// Central refresh: recomputes _stageLevel, realigns the effect, passes the fill fraction value
    /// / Lv3 with the level to the progress controller, and stores the value only when it isn't
    /// negative.
    /// </summary>
    private void _UpdateProgressDisplay(float value)
    {
        _UpdatelevelOfStageByEnergy(value);
        _UpdateRewardEffectSlot();

        if(_fullerEnergy != null)
        {
            EnergyProgressController progress = _fullerEnergy.GetComponent<EnergyProgressController>();
            if(progress != null)
            {
                progress.UpdateProgress(value/Singleton<SettingsManager>.Instance.rewardStageEnergyLv3, _stageLevel);
            }
        }

        if(value >= 0.0f)
        {
            Singleton<VarManager>.Instance.SetVar<float>(StringTable.ld(), value);
        }
    }

    /// <summary>
    /// Drain rate per stage level, falling back to the level-one rate with no level and scaled by
    /// the termination factor while terminating.
    /// </summary>
    private float _GetEnergyDecrement()
    {
        float decrement = Singleton<SettingsManager>.Instance.energyDecrementOfLv1;
        switch(_stageLevel)
        {
            case ItemLevel.LV1: decrement = Singleton<SettingsManager>.Instance.energyDecrementOfLv1; break;
            case ItemLevel.LV2: decrement = Singleton<SettingsManager>.Instance.energyDecrementOfLv2; break;
            case ItemLevel.LV3: decrement = Singleton<SettingsManager>.Instance.energyDecrementOfLv3; break;
        }

        float factor = _terminating ? Singleton<SettingsManager>.Instance.energyDecreaseFactorInTerminateSkill : 1.0f;
        decrement *= factor;

        return decrement;
    }

    /// <summary>
    /// -1 means no level; _DealWithLastBrick treats any value of 0 or below as no gem.
    /// </summary>
    private int _GetRewardStageBrickType()
    {
        switch(_stageLevel)
        {
            case ItemLevel.LV1: return Singleton<SettingsManager>.Instance.brickTypeOfLv1;
            case ItemLevel.LV2: return Singleton<SettingsManager>.Instance.brickTypeOfLv2;
            case ItemLevel.LV3: return Singleton<SettingsManager>.Instance.brickTypeOfLv3;
        }

        return -1;
    }

    /// <summary>
    /// Clears the stage flags and sets energy to the given value, parking the effect at x 100 until
    /// _StartProgressAnimation moves it. _rewardStageBrickType is left as is, so the first brick
    /// spawned after the stage still gets converted.
    /// </summary>
    private void _ResetStage(float energy = 0.0f)
    {
        _inStage = false;
        _raiseEnergy = false;
        _terminating = false;
        _stageLevel = ItemLevel.NONE;
        Singleton<VarManager>.Instance.SetVar<float>(StringTable.ld(), energy);
        Singleton<VarManager>.Instance.SetVar<bool>(StringTable.lE(), false);
        Vector3 hideLocation = _rewardEffect.transform.localPosition;
        hideLocation.x = 100.0f;
        _rewardEffect.transform.localPosition = hideLocation;
        _egg.SetActive(false);
        _StopProgressAnimation();
        _UpdateProgressDisplay(energy);
    }

    /// <summary>
    /// Beyond _ResetStage, this clears the per-game state: checkpoint flag, brick type, spawn
    /// gating and the one-time bonus.
    /// </summary>
    private void _HandleStartNewGameGameEvent(EventData evt)
    {
        _ResetStage();
        _terminationStageJumpedTheCheckpoint = false;
        _rewardStageBrickType = -1;
        _enterSoon = true;
        _eaglePainted = false;
    }

    private void _HandleUseHealthEvent(EventData evt)
    {
        _terminationStageJumpedTheCheckpoint = false;
    }

    private void _HandleCheckpointReached(EventData evt)
    {
        // A checkpoint grants healthToEnergy only while playing, with the ji var at 1 or more and
        // the HF var at least the Lp var.
        if(NETools.IsPlayingGame() && Singleton<VarManager>.Instance.GetVar<int>(StringTable.ji()) >= 1 && Singleton<VarManager>.Instance.GetVar<int>(StringTable.HF()) >= Singleton<VarManager>.Instance.GetVar<int>(StringTable.Lp()))
        {
            _AddEnergyInternal(Singleton<SettingsManager>.Instance.healthToEnergy);
        }
        // The drain halts for the checkpoint and restarts in _HandleCheckpointEnd.
        if(_inStage)
        {
            _StopProgressAnimation();
            if(_terminating && Singleton<VarManager>.Instance.GetVar<int>(StringTable.ji()) >= 1)
            {
                _terminationStageJumpedTheCheckpoint = true;
            }
        }
    }

    private void _HandleCheckpointEnd(EventData evt)
    {
        if(_inStage)
        {
            float energy = Singleton<VarManager>.Instance.GetVar<float>(StringTable.ld());
            if(energy > 0.0f)
            {
                _StartProgressAnimation(0.0f);
            }
            else
            {
                _EndRewardStage(0.0f);
            }
        }
    }

    private void _HandleBrickSpawned(EventData evt)
    {
        // Bricks are ignored until a stage has been entered, and null data is skipped.
        if(_enterSoon == true || evt.data == null)
        {
            return;
        }
        
        Brick lastBrick = (Brick)evt.data;
        _DealWithLastBrick(lastBrick);
        _lastBrick = lastBrick;

        // Once the stage has ended, this spawned brick is the last one: it was still converted
        // above with the kept brick type, then gating and the type reset and
        // REWARD_STAGE_LAST_BRICK goes out.
        if(!_inStage)
        {
            _enterSoon = true;
            _rewardStageBrickType = -1;
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_LAST_BRICK, null));
        }
    }

    /// <summary>
    /// Termination with no gem type settles the brick in state se() with 3 and removes its scale
    /// behaviour. A positive type makes it a gem of level type − 1 (type 1 gives level 0) with a
    /// coin overlay. Outside termination, a type of 0 or below leaves the brick unchanged.
    /// </summary>
    private void _DealWithLastBrick(Brick brick)
    {
        if(_rewardStageBrickType > 0 || _terminating)
        {
            if(_terminating && _rewardStageBrickType <= 0)
            {
                brick.ChangeState(StringTable.se(), new SettledStateData(3, 0.0f, false));
                UnityEngine.Object.Destroy(brick.gameObject.GetComponent<BrickMovementScaleBehaviour>());
            }
            else
            {
                brick.ChangeState(StringTable.sd(), new GemStateData(_rewardStageBrickType - 1));
                _ChangeBrickToMeetCoinReward(brick, _rewardStageBrickType);
            }
        }
    }

	/// <summary>
	/// Ignored while the checkpoint flag is set. Energy is added before _EnterRewardStage because
	/// _AddEnergyInternal does nothing once in stage; e.g. HF 2 with healthToEnergy 10 adds 20,
	/// plus the one-time bonus on the first call of a game.
	/// </summary>
	public void StartRewardStageForTermination()
	{
		if(_terminationStageJumpedTheCheckpoint)
		{
			return;
		}

		_terminating = true;

        if(!_eaglePainted)
        {
            _eaglePainted = true;
            _AddEnergyInternal(Singleton<SettingsManager>.Instance.extraEnergyForFirstTime);
        }

        int healthToCost = Singleton<VarManager>.Instance.GetVar<int>(StringTable.HF());
        Singleton<RewardStage>.Instance._AddEnergyInternal(healthToCost * Singleton<SettingsManager>.Instance.healthToEnergy);
        _EnterRewardStage();
	}

    /// <summary>
    /// Fixes the brick type from the current level and converts the current brick if it is still
    /// unplaced. Termination starts the drain at once, while a normal stage waits for
    /// REWARD_STAGE_ANIM_END.
    /// </summary>
    private void _EnterRewardStage()
    {
        _inStage = true;
        _enterSoon = false;
        _rewardStageBrickType = _GetRewardStageBrickType();
        
        Brick currentBrick = Singleton<BrickManager>.Instance.currentBrick;
        if(currentBrick != null && !currentBrick.placed)
        {
            _DealWithLastBrick(currentBrick);
            _lastBrick = currentBrick;
        }

        Singleton<AudioManager>.Instance.ChangeBackgroundMusic();

        if(_terminating)
        {
            Singleton<EventManager>.Instance.DispatchEvent(new EventData(GameEvent.TERMINATION_STAGE_ENTER, null));
            _StartProgressAnimation(0.0f);
        }
        else
        {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_ENTER, null));
        }
    }

    private void _HandleRewardStageAnimEnd(EventData evt)
    {
        _StartProgressAnimation(0.0f);
    }

    /// <summary>
    /// Does nothing when not playing. _terminating is copied before _ResetStage clears it, so the
    /// right exit event is sent. After termination, the checkpoint flag is cleared if it was set or
    /// HF is above zero.
    /// </summary>
    private void _EndRewardStage(float energy = 0.0f)
    {
        if(NETools.IsNotPlayingGame())
        {
            return;
        }
        bool endTermination = _terminating;
        bool jumpedCP = _terminationStageJumpedTheCheckpoint;
        _ResetStage(energy);
        NELogger.Log(StringTable.va()+endTermination+StringTable.Z()+jumpedCP+StringTable.Z()+Singleton<VarManager>.Instance.GetVar<int>(StringTable.HF()));
        _egg.SetActive(false);
        Singleton<AudioManager>.Instance.ChangeBackgroundMusic();
        if(endTermination)
        {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.TERMINATION_STAGE_EXIT, null));
            Singleton<StateManager>.Instance.state = StringTable.mB();

            if(jumpedCP || Singleton<VarManager>.Instance.GetVar<int>(StringTable.HF()) > 0)
            {
                _terminationStageJumpedTheCheckpoint = false;
            }
        }
        else
        {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_EXIT, null));
        }
    }

    /// <summary>
    /// Sets the effect's y to the fill sprite's y plus its height, minus 13, keeping its x and z.
    /// </summary>
    private void _UpdateRewardEffectSlot()
    {
        UISprite rewardEffectSprite = _rewardEffect.GetComponent<UISprite>();
        Vector3 slotLocation = rewardEffectSprite.transform.localPosition;
        slotLocation.y = _whiteFilled.transform.localPosition.y + _whiteFilled.height - 13;
        rewardEffectSprite.transform.localPosition = slotLocation;
    }

    /// <summary>
    /// Tweens from the stored energy, floored at 0, to updateVal on this object; StopByName with
    /// the same StringTable.vb() string stops it. The value under qO is 0.5 when rising, otherwise
    /// the gap over the drain rate plus 0.2; e.g. 30 to 0 at rate 10 gives 3.2.
    /// </summary>
    private void _StartProgressAnimation(float updateVal)
    {
        float operatingEnergy = Singleton<VarManager>.Instance.GetVar<float>(StringTable.ld());
        if(operatingEnergy < 0.0f)
        {
            NELogger.Log(StringTable.vB());
        }
        operatingEnergy = Mathf.Max(operatingEnergy, 0.0f);

        Hashtable args = new Hashtable();
        if(updateVal - operatingEnergy > 0.0f)
        {
            args.Add(StringTable.qO(), 0.5f);
        }
        else
        {
            args.Add(StringTable.qO(), Mathf.Abs(updateVal - operatingEnergy)/_GetEnergyDecrement() + 0.2f);
        }
        args.Add(StringTable.sW(), StringTable.vb());
        args.Add(StringTable.qN(), Mathf.Max(operatingEnergy, 0.0f));
        args.Add(StringTable.qn(), updateVal);
        args.Add(StringTable.RC(), iTween.EaseType.linear);
        args.Add(StringTable.qP(), StringTable.vC());
        args.Add(StringTable.qo(), gameObject);
        args.Add(StringTable.qq(), StringTable.vc());
        args.Add(StringTable.rS(), updateVal);
        args.Add(StringTable.qQ(), gameObject);
        iTween.ValueTo(gameObject, args);

        // Moves the effect from the x 100 spot used by _ResetStage to (0, 350).
        Vector3 newLocation = _rewardEffect.transform.localPosition;
        newLocation.x = 0.0f;
        newLocation.y = 350.0f;
        _rewardEffect.transform.localPosition = newLocation;
    }

    private void _StopProgressAnimation()
    {
        iTween.StopByName(gameObject, StringTable.vb());
    }

    /// <summary>
    /// Builds a child sprite matching the brick's pose and sharing its sprite collection, with
    /// sorting order 1. It is named vD() so _HandleBrickPlaced can find and destroy it.
    /// </summary>
    private void _ChangeBrickToMeetCoinReward(Brick brick, int brickType)
    {
        GameObject newGO = new GameObject();
        newGO.transform.parent = brick.gameObject.transform;
        newGO.transform.position = brick.gameObject.transform.position;
        newGO.transform.rotation = brick.gameObject.transform.rotation;
        newGO.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        newGO.name = StringTable.vD();
        tk2dSprite thisSprite = newGO.AddComponent<tk2dSprite>();
        if(thisSprite != null)
        {
            thisSprite.Collection = brick.gameObject.GetComponent<tk2dSprite>().Collection;
            thisSprite.SetSprite(_GetTopSpriteName(brick, brickType));
            thisSprite.SortingOrder = 1;
        }
    }

    /// <summary>
    /// Types 1, 2 and 4 pick a prefix, and any other type gets none; the separator plus the atlas
    /// name for the brick's type is appended either way. E.g. brick type 2 with reward type 1 gives
    /// vH() + vi() + ve().
    /// </summary>
    private string _GetTopSpriteName(Brick brick, int brickType)
    {
        string spriteName = string.Empty;
        string[] refAtlas = {StringTable.vd(), StringTable.vE(), StringTable.ve(), StringTable.vF(), StringTable.vf(), StringTable.vG(), StringTable.vg()};
        // A type past the atlas names gets no sprite name.
        if((int)brick.type >= refAtlas.GetLength(0))
        {
            return spriteName;
        }

        switch(brickType)
        {
            case 1: spriteName = StringTable.vH(); break;
            case 2: spriteName = StringTable.vh(); break;
            case 4: spriteName = StringTable.vI(); break;
        }
        spriteName += StringTable.vi() + refAtlas[(int)brick.type];
        return spriteName;
    }

	private void _HandleBrickLimit(EventData evt)
	{

        // Hitting the brick limit in termination blocks a later termination start, just as a
        // checkpoint does.
        if(_terminating && Singleton<VarManager>.Instance.GetVar<int>(StringTable.ji()) >= 1)
        {
            _terminationStageJumpedTheCheckpoint = true;
        }
	}

    /// <summary>
    /// Every placed brick adds energy, which _AddEnergyInternal ignores in stage. Only the tracked
    /// converted brick pays its coinsWorth into the dJ and Lk vars, loses its overlay and settles
    /// with 0 normally, or 3 during termination.
    /// </summary>
    private void _HandleBrickPlaced(EventData evt)
    {
        Brick brick = (Brick)evt.data;
        if(brick == null)
        {
            return;
        }
        AddEnergyForBrick(brick);
        AddEnergyForPoundedBrick(brick.speedWhenPlaced);
        if(_lastBrick == null || brick != _lastBrick)
        {
            return;
        }

        int worth = brick.coinsWorth;
        Singleton<VarManager>.Instance.AddToVar<int>(StringTable.dJ(), worth);
        Singleton<VarManager>.Instance.AddToVar<int>(StringTable.Lk(), worth);
        GameObject topOverlay = ObjectFinder.FindChildByName(brick.gameObject, StringTable.vD());
        if(topOverlay != null)
        {
            Object.Destroy(topOverlay);
        }

        if(!_terminating)
        {
            brick.needAddCoin = false;
            brick.ChangeState(StringTable.se(), new SettledStateData(0, 0.0f, false));
        }
        else
        {
            brick.needAddCoin = false;
            brick.ChangeState(StringTable.se(), new SettledStateData(3, 0.0f, false));
        }
    }
}
