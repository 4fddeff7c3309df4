/*
 * Moves a floating character around the play area. Horizontally it glides to the opposite edge, x
 * = ±EDGE_X, when an active enemy, a tutorial in one state, or the current brick comes to its
 * side; vertically it follows a tracked value plus HEIGHT_OFFSET. Both moves use the Quad ease,
 * and while neither runs the character wobbles in place. endPos holds the base position, and each
 * frame a dip toward the centre and the wobble are added only to the drawn position. In one state
 * it is pinned to a ZoomCamera viewport point and scaled against the zoom.
 */
using UnityEngine;

public class FloatingCharacterPositioner : MonoBehaviour
{
    private const float HEIGHT_OFFSET = 4f;
    private const float EDGE_X = 5.9f;
    private const float EVADE_DISTANCE = 2f;
    private const float WOBBLE_X = 0.25f;
    private const float WOBBLE_Y = 0.5f;
    private const float PATH_TIME = 1.2f;
    private const float SLOW_TIME = 1.5f;
    private const float ARC_HEIGHT = 1.8f;
    private const float ZOOM_VIEWPORT_X = 0.88f;
    private const float ZOOM_VIEWPORT_Y = 0.65f;

    public BrickManager brickManager;
	public ParticleSystem cloudParticleEmitter;

	private enum Direction {LEFT, RIGHT, UP, DOWN};

    /// <summary>
    /// followingPath drives the horizontal ease and followingSlow the vertical one, and both can
    /// run together; waving turns the idle wobble on and is off during either move.
    /// </summary>
    private bool followingPath, followingSlow, waving;
    
    private Vector3 endPos, diffPos;

    /// <summary>
    /// initialStartX and startX are the from and to x of the horizontal move, and the sign of
    /// startX tells Update which side the character is on. startY and endY are the from and to y of
    /// the vertical move.
    /// </summary>
    private float initialStartX, startX;
    private float startY;
    private float endY;
    private float ang;
    private Vector3 initialScale;

    private ZoomCamera zoomCamera;

    private float lastEndTime;
    private float pathStartTime;

    /// <summary>
    /// Last tracked value seen; UpdateLevel compares each new reading against it.
    /// </summary>
    private float level;

    private bool isFlipped;
    public bool flipped { get { return isFlipped; } }

    /// <summary>
    /// Child sprites that Flip mirrors together; several of these names also locate the outfit,
    /// mask, hat and staff children in CharacterWardrobe and CharacterStaff.
    /// </summary>
    private string[] otherFlippables = {Text.StringTable.sz(), Text.StringTable.sZ(), Text.StringTable.sy(), Text.StringTable.TA(), Text.StringTable.Ta()};

	// Use this for initialization
	private void Start () {
        // Starting at 4 means the first reading plays an animation only if it rounds to at least 2
        // above 4.
        level = 4;
        ang = 0;
        diffPos = new Vector3();
        // MoveTo seeds endPos and turns on the wobble before the path fields are set.
        MoveTo(transform.position);

        followingPath = false;
        followingSlow = false;

        initialStartX = transform.position.x;
        startY = transform.position.y;
        startX = transform.position.x;
        endY = transform.position.y;

        initialScale = transform.localScale;
        zoomCamera = Camera.main.GetComponent<ZoomCamera>();

        // subscribe to events
        Singleton<EventManager>.Instance.AddEventListener(Tasks.StateChangeEvent.CHANGE, HandleStateChange);
        Singleton<EventManager>.Instance.AddEventListener(Tasks.GameEvent.RESET_GAME, HandleResetGame);
        
        // Starts facing as on the right edge, the same as ResetPosition.
        Flip(true);
	}

	private void UpdateLevel(float _level)
	{
		// The rounded jump picks the animation: 1 plays nothing, 2 Action, 3 CloudPoint, 4 both.
		// Larger jumps and drops play nothing but still update level; for example, 4 to 6 gives 2
		// and plays Action.
		int levelDelta = Mathf.RoundToInt(_level - level);

		if (levelDelta > 0)
		{
			// Level up event, handle animations
			CharacterAnimator anim = GetComponent<CharacterAnimator>();
			if (anim != null)
			{
				switch(levelDelta)
				{
				case 1:
					break;
				case 2:
					anim.Action();
					break;
				case 3:
					anim.CloudPoint();
					break;
				case 4:
					anim.Action();
					anim.CloudPoint();
					break;
				}
			}
		}
		level = _level;
	}

    private void OnDestroy()
    {
        if(Singleton<EventManager>.exists)
		{
            Singleton<EventManager>.Instance.RemoveEventListener(Tasks.StateChangeEvent.CHANGE, HandleStateChange);
            Singleton<EventManager>.Instance.RemoveEventListener(Tasks.GameEvent.RESET_GAME, HandleResetGame);
		}
    }

	// Update is called once per frame
	private void Update ()
	{

		// && binds tighter than ||, so this reads as enemies active, or a tutorial active in the
		// ma state. In that case the character only leaves the left side and is never sent left.
		if (Singleton<EnemyManager>.Instance.HasActiveEnemies() || Singleton<StateManager>.Instance.state == Text.StringTable.ma() && Singleton<TutorialsManager>.Instance.hasActiveTutorial)
		{
            if (startX < 0)
            {
				Evade(Direction.RIGHT);
            }
			
		}
		else if (brickManager.currentBrick)
		{
            // startX is the side being moved to, so once Evade sets it to the other edge these
            // checks stay quiet until the brick crosses the EVADE_DISTANCE margin on the new side.
            if (startX < 0 && brickManager.currentBrick.transform.position.x < -EVADE_DISTANCE)
            {
                Evade(Direction.RIGHT);
            }
            else if (startX > 0 && brickManager.currentBrick.transform.position.x > EVADE_DISTANCE)
            {
                Evade(Direction.LEFT);
            }
        }

        if (Singleton<StateManager>.Instance.state != Text.StringTable.mC())
        {
            // A new vertical move starts only when the rounded target changes: 7.3 to 7.4 both
            // round to 7 and are ignored, while 7.4 to 7.6 starts a move toward 7.6. startY comes
            // from endPos, so a move already running continues from where it is.
            float newEndY = Singleton<VarManager>.Instance.GetVar<float>(Text.StringTable.aI()) + HEIGHT_OFFSET;

            UpdateLevel(Singleton<VarManager>.Instance.GetVar<float>(Text.StringTable.aI()));

            float roundOld = Mathf.Round(endY);
            float roundNew = Mathf.Round(newEndY);

            if (roundNew != roundOld)
            {
                lastEndTime = Time.time;
                startY = endPos.y;
                endY = newEndY;
                followingSlow = true;
            }
        }

        var pos = endPos;
        
        if (followingPath)
        {
            waving = false;
            pos = Fast(pos);

            // When the horizontal move ends, the character faces according to its side, and waving
            // resumes only if the vertical move is also done.
            if (Time.time - pathStartTime > PATH_TIME)
            {

				Flip(pos.x > 0);
				_DoWave();
                followingPath = false;

                if (!followingSlow)
                {
                    MoveTo(pos);
                }
            }
        }

        if (followingSlow)
        {
            waving = false;
            pos = Slow(pos);

            if (Time.time - lastEndTime > SLOW_TIME)
            {
                followingSlow = false;

                if (!followingPath)
                {
                    MoveTo(pos);
                }
            }
        }

        // The wobble phase advances with game time: x swings ±WOBBLE_X and y ±WOBBLE_Y at twice
        // the rate. diffPos keeps its last value during moves, so the offset is frozen there
        // rather than dropped.
        if (waving)
        {
            ang += Time.deltaTime;
            diffPos.x = Mathf.Sin(ang * 1) * WOBBLE_X;
            diffPos.y = Mathf.Sin(ang * 2) * WOBBLE_Y;
        }
        // The base position is saved before the dip and wobble are added, so neither ever builds
        // up in endPos.
        endPos = pos;
        // Outside the zoom state the drawn y dips by (1 - (|x|/EDGE_X)^2) * ARC_HEIGHT: 1.8 at x =
        // 0, 1.35 at x = 2.95, and 0 at the edges.
        if (Singleton<StateManager>.Instance.state != Text.StringTable.mC())
            pos.y -= (1 - Mathf.Pow(Mathf.Abs(pos.x)/EDGE_X, 2)) * ARC_HEIGHT;
        pos += diffPos;


        transform.position = pos;

        Vector3 currentScale = initialScale;
        // In the zoom state the scale is divided by the zoom factor, so a factor of 2 halves it.
        // Any running move is re-aimed each frame at the ZOOM_VIEWPORT point so it follows the
        // camera.
        if (Singleton<StateManager>.Instance.state == Text.StringTable.mC())
        {
            float zoomFactor = zoomCamera.zoomFactor;
            currentScale = new Vector3(initialScale.x / zoomFactor, initialScale.y / zoomFactor, 1);
            Vector3 newPos = new Vector3(ZOOM_VIEWPORT_X, ZOOM_VIEWPORT_Y, 0);
            Vector3 newPosVal = zoomCamera.camera.ViewportToWorldPoint(newPos);
            if (followingPath)
            {
                startX = newPosVal.x;
            }
            if (followingSlow)
            {
                endY = newPosVal.y;
            }

        }
        transform.localScale = currentScale;
	}

    /// <summary>
    /// Starts the horizontal ease from the current base x to the chosen edge, facing left when
    /// going left.
    /// </summary>
    private void Evade(Direction dir)
    {
        pathStartTime = Time.time;
        initialStartX = endPos.x;
        startX = (dir == Direction.LEFT ? -1 : 1) * EDGE_X;
        Flip(dir == Direction.LEFT);
        _CloudPoint();
        followingPath = true;
        waving = false;
    }

    private void MoveTo(Vector3 pos)
    {
        endPos = pos;
        waving = true;
    }

    private Vector3 Fast(Vector3 pos)
    {
        pos.x = Quad(Time.time - pathStartTime, PATH_TIME, initialStartX, startX - initialStartX);
        return pos;
    }

    private Vector3 Slow(Vector3 pos)
    {
        pos.y = Quad(Time.time - lastEndTime, SLOW_TIME, startY, endY - startY);
        return pos;
    }

    private void Flip(bool flip)
    {
        // Stored for the flipped property, which CharacterCastEffects reads to place its cast
        // anchor.
        isFlipped = flip;
        foreach (string name in otherFlippables)
        {
            var comp = Social.ObjectFinder.FindInChildrenByName<tk2dSprite>(gameObject, name);
            comp.FlipX = flip;
        }
    }

    private void HandleStateChange(Social.EventData evt)
    {
        var stateName = (evt as Tasks.StateChangeEvent).stateName;

        // On entering the ma state outside TASK mode, the character is put back at the right edge
        // and shown, an object is spawned at its position, and a named method runs one second
        // later.
        if (stateName == Text.StringTable.ma() && Singleton<GameManager>.Instance.gameType != Game.GameMode.TASK)
        {
            ResetPosition();
            gameObject.SetActive(true);
            Singleton<ResourceManager>.Instance.InstantiateByName(Text.StringTable.gG(), gameObject.transform.position, null);
            Invoke(Text.StringTable.TH(), 1.0f);
        }

        if (stateName == Text.StringTable.mC())
        {
            MoveToZoom();
        }
    }

    private void DoWave()
    {
        var anim = GetComponent<CharacterAnimator>();
        if (anim != null)
        {
            anim.Wave();
        }
    }

    /// <summary>
    /// Starts both eases at once toward the world point at 88% across and 65% up the zoom camera's
    /// viewport.
    /// </summary>
    private void MoveToZoom()
    {
        var newPos = new Vector3(ZOOM_VIEWPORT_X, ZOOM_VIEWPORT_Y, 0);
        var newPosVal = zoomCamera.camera.ViewportToWorldPoint(newPos);
        startX = newPosVal.x;
        pathStartTime = Time.time;
        initialStartX = endPos.x;

        endY = newPosVal.y;
        lastEndTime = Time.time;
        startY = endPos.y;

        _CloudPoint();
        followingPath = true;
        followingSlow = true;
        waving = false;
    }

    private void HandleResetGame(Social.EventData evt)
    {
        ResetPosition();

        // In INFINITE mode the character is hidden after a reset; entering the ma state shows it
        // again when the mode is not TASK.
        if (Singleton<GameManager>.Instance.gameType == Game.GameMode.INFINITE)
        {
            gameObject.SetActive(false);
        }
    }

    private void ResetPosition()
    {
        // Snaps every field, not just the drawn position, to the right edge at the tracked height.
        // Both moves are cancelled, the wobble restarts from zero, and the from and to fields
        // equal the new position, so no ease resumes.
        Vector3 finalPos = endPos;

        finalPos.x = EDGE_X;
        finalPos.y = Singleton<VarManager>.Instance.GetVar<float>(Text.StringTable.aI()) + HEIGHT_OFFSET;

        followingPath = false;
        followingSlow = false;

        Flip(true);

        ang = 0;
        diffPos = new Vector3();
        
        MoveTo(finalPos);
        transform.position = finalPos;
        initialStartX = finalPos.x;
        startY = finalPos.y;
        startX = finalPos.x;
        endY = finalPos.y;
        endPos = finalPos;

        _DoWave();
        transform.localScale = initialScale;
    }

	private void _CloudPoint()
    {
		
	}

	private void _DoWave()
    {

    }

    /// <summary>
    /// Quadratic ease-in-out for time from 0 to totalTime, speeding up over the first half and
    /// slowing over the second. With totalTime 1.2, initialValue 0 and addValue 11.8, time 0.3
    /// gives 1.475, 0.6 gives 5.9 and 1.2 gives 11.8.
    /// </summary>
    float Quad(float time, float totalTime, float initialValue, float addValue)
    {
        time /= totalTime / 2;
        if (time < 1) return addValue / 2 * time * time + initialValue;
        time--;
        return -addValue / 2 * (time * (time - 2) - 1) + initialValue;
    }
}
