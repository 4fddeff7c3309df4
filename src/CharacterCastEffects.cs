/*
 * Plays the character's spell visuals for power-up, undo and reward-stage events, and reports when
 * the whole cast is finished. Each handler places the castEffect anchor beside the character,
 * mirrored when FloatingCharacterPositioner.flipped is set. It then announces a start event,
 * spawns a short sprite bolt, and schedules follow-up steps by name with Invoke. Power-up casts
 * grow with the power-up level and keep their sky bolts in lightningList, which Update re-aims
 * every frame until _EffectDone clears them. CAST_EFFECT_COMPLETE goes out through _CastComplete
 * once the delayed effect and any dark-sky or dark-cloud phase it started have all reported done.
 */
using UnityEngine;
using System.Collections;

public class CharacterCastEffects : MonoBehaviour
{
	/// <summary>
	/// Holds main and offshoot bolt objects in pairs, added by the parameterless _CreateLightning.
	/// Update treats i/2 as the pair number, so entries must be added two at a time.
	/// </summary>
	private ArrayList lightningList;
    /// <summary>
    /// Power-up level from the last HandlePowerUpUsed; the parameterless _CreateLightning uses it
    /// to choose how large the cast is.
    /// </summary>
    private int level;

	private GameObject castEffect;
	private GameObject glow;

	// stuff for "undo" cast
	private GameObject undoBrickObject;
	/// <summary>
	/// Found once in Start. Its position is seen through another camera, so
	/// HandleRewardStageStartLightning maps it into main-camera world space.
	/// </summary>
	private GameObject rewardStageObject;

	/// <summary>
	/// These three flags start true and must all be true again before _CastComplete sends
	/// CAST_EFFECT_COMPLETE; the parameterless _CreateLightning clears the ones its cast must wait
	/// for.
	/// </summary>
	private bool isComplete = true;
	private bool showingDarkSky = true;
	private bool showingDarkClouds = true;

	private Camera mainCamera;
	private FloatingCharacterPositioner floating;

	/// <summary>
	/// World-unit offsets for the sky bolts: each ends 20 units above the anchor, and the set is
	/// fanned across 15 units, centred on it.
	/// </summary>
	private static float lightningOffsetY = 20;
	private static float lightningOffsetX = 15;

	/// <summary>
	/// Builds the list before anything can use it and resolves child and scene objects once;
	/// OnDestroy removes these listeners with the same handlers.
	/// </summary>
	private void Start()
	{
		lightningList = new ArrayList();

		floating = gameObject.GetComponent<FloatingCharacterPositioner>();

		castEffect = Social.ObjectFinder.FindChildByName(gameObject, Text.StringTable.Tc());
		mainCamera = Singleton<SceneManager>.Instance.GetComponent<Camera>(Text.StringTable.TD());
		glow = Social.ObjectFinder.FindChildByName(castEffect, Text.StringTable.Td());
		rewardStageObject = Singleton<SceneManager>.Instance.GetObject(Text.StringTable.TE());

		Singleton<EventManager>.Instance.AddEventListener(Tasks.GameEvent.POWERUP_USED, HandlePowerUpUsed);
		Singleton<EventManager>.Instance.AddEventListener(Tasks.CastEffectEvent.DARK_SKY_DONE, HandleDarkSkyDone);
		Singleton<EventManager>.Instance.AddEventListener(Tasks.CastEffectEvent.DARK_CLOUDS_DONE, HandleDarkCloudDone);
		Singleton<EventManager>.Instance.AddEventListener(Tasks.GameEvent.UNDO_USED, HandleUndoUsed);
		Singleton<EventManager>.Instance.AddEventListener(Tasks.GameEvent.REWARD_STAGE_START_LIGHTNING, HandleRewardStageStartLightning);
	}

	private void OnDestroy()
    {
        // Unregisters only while the event manager still exists; the bolt objects are destroyed
        // either way.
        if(Singleton<EventManager>.exists)
		{
            Singleton<EventManager>.Instance.RemoveEventListener(Tasks.GameEvent.POWERUP_USED, HandlePowerUpUsed);
            Singleton<EventManager>.Instance.RemoveEventListener(Tasks.CastEffectEvent.DARK_SKY_DONE, HandleDarkSkyDone);
            Singleton<EventManager>.Instance.RemoveEventListener(Tasks.CastEffectEvent.DARK_CLOUDS_DONE, HandleDarkCloudDone);
            Singleton<EventManager>.Instance.RemoveEventListener(Tasks.GameEvent.UNDO_USED, HandleUndoUsed);
			Singleton<EventManager>.Instance.RemoveEventListener(Tasks.GameEvent.REWARD_STAGE_START_LIGHTNING, HandleRewardStageStartLightning);
		}
		
		_CleanLightningList();
	}

	private void HandlePowerUpUsed(Social.EventData evt)
    {
		// Mirrors the anchor to the side the character faces: local x is -0.25 when flipped and
		// 0.6 otherwise, with y at 0.65.
		castEffect.transform.localPosition = new Vector3(floating.flipped ? -0.25f : 0.6f, 0.65f, 0);
        string id = (string)evt.data;
        // evt.data must be a power-up id string known to PowerUpManager; its level is stored for
        // the delayed lightning step and sent with both start events.
        level = Singleton<PowerUpManager>.Instance.GetPowerUpById(id).level;
		Singleton<EventManager>.Instance.DispatchEvent(new Tasks.CastEffectEvent(Tasks.CastEffectEvent.CAST_EFFECT_STARTED, level));
		Singleton<EventManager>.Instance.DispatchEvent(new Tasks.PowerUpCastEvent(Tasks.PowerUpCastEvent.POWER_UP_CAST_STARTED, level));
		_CreateWizardLightning();
        // Runs the step named by the string table 0.3 s after the sprite bolt starts.
        Invoke(Text.StringTable.Te(), 0.3f);
	}

	private void HandleUndoUsed(Social.EventData evt)
    {
		castEffect.transform.localPosition = new Vector3(floating.flipped ? -1 : 1.4f, 0.1f, 0);

		Singleton<EventManager>.Instance.DispatchEvent(new Tasks.CastEffectEvent(Tasks.CastEffectEvent.CAST_EFFECT_STARTED, null));
		Singleton<EventManager>.Instance.DispatchEvent(new Tasks.PowerUpCastEvent(Tasks.PowerUpCastEvent.UNDO_CAST_STARTED, null));

		// evt.data must be a Brick here. Its object is kept for _CreateUndoLightning, which skips
		// the brick effects if the object has been destroyed by then.
		undoBrickObject = ((Brick)evt.data).gameObject;

		_CreateWizardLightning();
		Invoke(Text.StringTable.TF(), 0.3f);
	}

	private void _CreateWizardLightning()
	{
		// Spawns a one-shot sprite bolt at the anchor's world position; the completion callback
		// destroys it when the clip ends.
		GameObject lightningObject = Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.JN(), castEffect.transform.position, null);
		tk2dSpriteAnimator animator = lightningObject.GetComponent<tk2dSpriteAnimator>();
		animator.AnimationCompleted = _DestroyLightning;
		animator.Play();
	}
	private void _DestroyLightning(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		// Detaches the callback before destroying the object so the finished animator keeps no
		// reference back to this component.
		sprite.AnimationCompleted = null;
		Destroy(sprite.gameObject);
	}

	private void _CreateUndoLightning()
	{
		// Brick effects: a 0.15 s bolt from the anchor to the brick, a half-scale flash, a sound
		// object, and the undo coin reward, shown at the brick and added to a tracked value.
		if (undoBrickObject != null)
		{
			_CreateLightning(undoBrickObject, undoBrickObject.transform.position, 0.15f);
			GameObject flash = Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.HG(), undoBrickObject.transform.position, castEffect);
			flash.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			// magic sound
			Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.gN(), undoBrickObject.transform.position, null);
			Singleton<BrickManager>.Instance.AddCoinsEffect(Singleton<SettingsManager>.Instance.undoCoin, undoBrickObject.transform.position);
			Singleton<VarManager>.Instance.AddToVar<int>(Text.StringTable.dJ(), Singleton<SettingsManager>.Instance.undoCoin);
		}

		// done
		Invoke(Text.StringTable.Tf(), 0.2f);
	}


	private void HandleRewardStageStartLightning(Social.EventData evt)
	{
		// One duration for every step: both bolts display for 0.6 s, and the follow-up runs after
		// the same 0.6 s.
		float time = 0.6f;

		castEffect.transform.localPosition = new Vector3(floating.flipped ? -1 : 1.4f, 0.1f, 0);

		Singleton<EventManager>.Instance.DispatchEvent(new Tasks.CastEffectEvent(Tasks.CastEffectEvent.CAST_EFFECT_STARTED, null));

		InGameEvent target = Singleton<EnemyManager>.Instance.currentEnemy;
		// Aims only at an enemy that exists and is not already ending; the reward-stage bolt below
		// is drawn either way.
		if (target != null && !target.readyToEnd)
		{
			_CreateLightning(target.gameObject, target.enemyPosition, time);
		}

		// The reward object is drawn by a different camera, so its world position is turned into
		// screen space there and then back into world space with mainCamera. The bolt then ends
		// where the object appears on screen.
		Camera cachedCam = Singleton<SceneManager>.Instance.GetComponent<Camera>(Text.StringTable.RX());
		Vector3 realPos = cachedCam.WorldToScreenPoint(rewardStageObject.transform.position);
		realPos = mainCamera.ScreenToWorldPoint(realPos);		

		_CreateLightning(rewardStageObject, realPos, time);

		// This is the same delayed step name that _CreateUndoLightning schedules at its end.
		Invoke(Text.StringTable.Tf(), time);
	}

	/// <summary>
	/// Sends the completion event directly, without the flag checks in _CastComplete.
	/// </summary>
	private void _CastEffectComplete()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new Tasks.CastEffectEvent(Tasks.CastEffectEvent.CAST_EFFECT_COMPLETE));
	}

	/// <summary>
	/// Builds a targeted bolt from two Lightning objects that share start and end: a thicker main
	/// strand and a thinner offshoot with a wider range. Nothing happens when target is null or
	/// destroyed; target serves only as that guard, and destination is the end point. These bolts
	/// never enter lightningList, so Update does not re-aim them, and their lifetime comes from
	/// displayTime.
	/// </summary>
	private void _CreateLightning(GameObject target, Vector3 destination, float time = 0.5f)
	{
		if (target != null)
		{
			GameObject main = Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.gU(), new Vector3(0,0,6), null);
			var mainLightning = main.GetComponent<Lightning>();
			mainLightning.segments = 10;
			mainLightning.startWidth = .4f;
			mainLightning.endWidth = .4f;
			mainLightning.range = .6f;
			mainLightning.isMain = true;
			mainLightning.displayTime = time;

			GameObject offshoot = Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.gU(), new Vector3(0,0,6), null);
			var offLightning = offshoot.GetComponent<Lightning>();
			offLightning.segments = 10;
			offLightning.startWidth = .2f;
			offLightning.endWidth = .2f;
			offLightning.range = .7f;
			offLightning.isMain = false;
			offLightning.displayTime = time;

			// The anchor's world position is copied as a Vector3 value, so later movement of the
			// character does not move these bolts.
			mainLightning.start = castEffect.transform.position;
			mainLightning.end = destination;

			offLightning.start = castEffect.transform.position;
			offLightning.end = destination;
		}
	}

	/// <summary>
	/// Re-aims every sky bolt each frame so its start follows the anchor as the character floats.
	/// Entries come in main/offshoot pairs, so i/2 is the pair index and Count/2 the pair count.
	/// With three pairs (six entries) the x offsets are -7.5 + k*(15/2) for k = 0, 1, 2, giving
	/// -7.5, 0 and 7.5. A single pair skips the spread, which also avoids dividing by zero.
	/// </summary>
	private void Update()
	{
		int i = 0;
		foreach (GameObject go in this.lightningList)
		{
			if (go != null)
			{
				var lightning = go.GetComponent<Lightning>();
				var pos = castEffect.transform.position;
				pos.y += lightningOffsetY;
				if (this.lightningList.Count > 2)
				{
					pos.x += -(lightningOffsetX/2) + (i/2) * (lightningOffsetX/((lightningList.Count/2)-1));
				}
				lightning.start = castEffect.transform.position;
				lightning.end = pos;
			}

			i++;
		}
	}

	/// <summary>
	/// Delayed power-up step; the stored level sets the size of the cast. Level 1 adds a flash on
	/// the anchor, and level 2 also fires one pair of sky bolts. Level 3 and up fires three pairs
	/// and starts the dark-sky phase, plus the dark-cloud phase when a tracked flag is set. Each
	/// phase that starts clears its flag, so completion waits for that phase's DONE event.
	/// </summary>
	private void _CreateLightning()
	{
        int count = 0;
		glow.SetActive(true);

        // Below level 1 no flash or bolts are made, but the glow still shows and the done step is
        // still scheduled.
        if (level >= 1)
        {
            Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.HG(), castEffect.transform.position, castEffect);
        }
        if (level >= 2)
        {
            count = 1;
        }
		if (level >= 3)
		{
			if (Singleton<VarManager>.Instance.GetVar<bool>(Text.StringTable.jn()))
			{
				showingDarkClouds = false;
				Singleton<EventManager>.Instance.DispatchEvent(new Tasks.CastEffectEvent(Tasks.CastEffectEvent.DARK_CLOUDS));
			}
			showingDarkSky = false;
			Singleton<EventManager>.Instance.DispatchEvent(new Tasks.CastEffectEvent(Tasks.CastEffectEvent.DARK_SKY));
			count = 3;
		}

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
				GameObject main = Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.gU(), new Vector3(0,0,6), null);
				var mainLightning = main.GetComponent<Lightning>();
				// Sky bolts use 25 segments and widen from start to end, unlike the 10-segment,
				// constant-width bolts of the targeted overload.
				mainLightning.segments = 25;
				mainLightning.startWidth = .2f;
				mainLightning.endWidth = .8f;
				mainLightning.range = .6f;
				mainLightning.isMain = true;

				GameObject offshoot = Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.gU(), new Vector3(0,0,6), null);
				var offLightning = offshoot.GetComponent<Lightning>();
				offLightning.segments = 25;
				offLightning.startWidth = .1f;
				offLightning.endWidth = .2f;
				offLightning.range = .7f;
				offLightning.isMain = false;

				mainLightning.start = castEffect.transform.position;
				offLightning.start = castEffect.transform.position;

				Vector3 pos = castEffect.transform.position;
				pos.y += lightningOffsetY;
				if (count > 1)
				{
					// Spreads the bolts evenly across lightningOffsetX; for count 3, i = 0, 1, 2
					// gives -7.5, 0 and 7.5.
					pos.x += -(lightningOffsetX/2) + (i) * (lightningOffsetX/(count-1));
				}
				mainLightning.end = pos;
				offLightning.end = pos;
				
				// Added as a pair, main then offshoot, which the i/2 indexing in Update relies on.
				lightningList.Add(main);
				lightningList.Add(offshoot);
            }
        }

        // Cleared here and set again in _EffectDone, so the cast cannot report complete in
        // between.
        this.isComplete = false;

        Invoke(Text.StringTable.TG(), 0.5f);
	}

	/// <summary>
	/// Ends the timed part of a power-up cast: hides the glow, destroys the sky bolts and sets
	/// isComplete. The event still waits for any dark sky or clouds started earlier.
	/// </summary>
	protected void _EffectDone()
	{
		glow.SetActive(false);
		_CleanLightningList();
		isComplete = true;
		_CastComplete();
	}

	/// <summary>
	/// Destroys what remains and swaps in a new list instead of clearing the old one. Entries
	/// already destroyed elsewhere read as null and are skipped, and a null list (before Start) is
	/// ignored.
	/// </summary>
	private void _CleanLightningList()
	{
		if (this.lightningList != null)
		{
			foreach (GameObject go in this.lightningList)
			{
				if (go != null)
					Destroy(go);
			}
			this.lightningList = new ArrayList();
		}
	}


	/// <summary>
	/// Each dark-phase handler marks its phase finished and retries completion; whichever of these
	/// handlers and _EffectDone runs last sends the event.
	/// </summary>
	private void HandleDarkSkyDone(Social.EventData evt)
	{
		showingDarkSky = true;

		_CastComplete();
	}

	private void HandleDarkCloudDone(Social.EventData evt)
	{
		showingDarkClouds = true;

		_CastComplete();
	}

	/// <summary>
	/// Example: level 3 with the cloud flag set leaves all three flags false. _EffectDone sets
	/// isComplete and DARK_SKY_DONE sets the sky flag, but only the final DARK_CLOUDS_DONE passes
	/// this check and dispatches. Each call also logs the three flags.
	/// </summary>
	private void _CastComplete()
	{
		NELogger.Log(Text.StringTable.Tg() + showingDarkClouds + Text.StringTable.Z() + showingDarkSky + Text.StringTable.Z() + isComplete);

		if (showingDarkClouds && showingDarkSky && isComplete)
			Singleton<EventManager>.Instance.DispatchEvent(new Tasks.CastEffectEvent(Tasks.CastEffectEvent.CAST_EFFECT_COMPLETE));

	}
}
