/*
 * Draws a vertical strip over the current brick's X position, spanning the camera's height, with a
 * water fill animation. Its checkpoint color fades to the next level's color on each color change.
 * Brick events and Update reposition it and copy the brick's alpha, and Update hides it when there
 * is no current brick. _startColor is the color being drawn and _endColor is the target of the
 * running fade.
 */
using UnityEngine;
using System.Collections;
using Social;
using Tasks;

public class XPosIndicator : MonoBehaviour
{
	public BrickManager brickManager;


    private Vector3 _position;
	private Vector3 _scale = new Vector3();

	private tk2dTiledSprite _sprite;
	private WaterFullAnimation _waterFullAnimation;

	/// <summary>
	/// Color level index: reset to 0 on game reset and raised by one on each color change;
	/// ColorManager clamps it after the last level.
	/// </summary>
	private int _curLevel;
	private Color _startColor;
	private Color _endColor;
	private float _alpha = 1;
	private bool _updated = false;

	// Use this for initialization
	void Start ()
	{
		_position = transform.position;
		_scale = transform.localScale;
		_sprite = GetComponent<tk2dTiledSprite>();
		_waterFullAnimation = GetComponent<WaterFullAnimation>();
		_waterFullAnimation.resourceName = "Water";
		_waterFullAnimation.startPosY = -18f;
		_waterFullAnimation.length = 1f;
		_waterFullAnimation.size = 20;
		_waterFullAnimation.moveToPosY = -0.14f;

		EventManager.Instance.AddEventListener(GameEvent.COLOR_CHANGE, OnColorChange);
		EventManager.Instance.AddEventListener(GameEvent.RESET_GAME, OnStartGame);
		EventManager.Instance.AddEventListener(GameEvent.BRICK_MOVED, OnBrickNotification);
		EventManager.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, OnBrickNotification);
		_RefreshVar();
	}
	
	void OnDestroy()
	{
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.COLOR_CHANGE, OnColorChange);
			EventManager.Instance.RemoveEventListener(GameEvent.RESET_GAME, OnStartGame);
			EventManager.Instance.RemoveEventListener(GameEvent.BRICK_MOVED, OnBrickNotification);
			EventManager.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, OnBrickNotification);
		}
	}

	void _RefreshVar()
	{
		// Stops any running fade so it cannot overwrite the level 0 color set here.
		iTween.Stop(gameObject);
		_curLevel = 0;

		_startColor = ColorManager.Instance.GetColorForLevel(_curLevel, ColorName.CHECKPOINT);
		_UpdateSprite();
	}

	private void OnBrickNotification(EventData evt)
	{
		_OnBrickNotification((Brick)evt.data);
	}

	private void _OnBrickNotification(Brick brick)
	{
		if(brick == null) { return; }

		_alpha = Services.AlphaUtil.GetAlpha(brick.gameObject);
		// X follows the manager's current brick, while width and alpha come from the brick in the
		// event.
		_position.x = brickManager.currentBrick.transform.position.x;
		_position.y = Camera.main.transform.position.y;
		_scale.x = brick.GetRealWidth();
		// Orthographic size is half the view height, so doubling it makes the strip cover the full
		// screen height.
		_scale.y = Camera.main.orthographicSize * 2;
		transform.position = _position;
		transform.localScale = _scale;

		// The inverse scale cancels this object's scale on the animation container; for example, a
		// width of 2 gives the container an X scale of 0.5.
		_waterFullAnimation.containerObj.transform.localScale = new Vector3(1.0f / _scale.x, 1.0f / _scale.y, 1.0f / _scale.z);
		_waterFullAnimation.UpdateClip(_scale.x, _scale.y);

	    _updated = true;
	}

	void Update()
	{
		if (brickManager.currentBrick == null)
		{
			GetComponent<Renderer>().enabled = false;
			return;
		}
		GetComponent<Renderer>().enabled = true;
		
		// Event handlers set _updated and each frame clears it, so Update repositions only in
		// frames without a brick event.
		if(!_updated)
		{
			_OnBrickNotification(brickManager.currentBrick);
		}
		_UpdateSprite();
		
		_updated = false;
	}

    void OnStartGame(EventData evt)
    {
        _RefreshVar();
    }

    void OnColorChange(EventData evt)
	{
		_curLevel++;
		_StartRefreshColor(ColorManager.Instance.GetColorForLevel(_curLevel, ColorName.CHECKPOINT));
	}

	private void _StartRefreshColor(Color col)
	{
		_endColor = col;
		Hashtable arg = new Hashtable();
		// Tweens a value from 0 to 1 over 2 seconds; the value is the Lerp factor from _startColor to
		// _endColor.
		arg.Add(iTweenKey.TIME, 2);
		arg.Add(iTweenKey.DELAY, 0);
		arg.Add(iTweenKey.FROM, 0f);
		arg.Add(iTweenKey.TO, 1f);
		arg.Add(iTweenKey.ONUPDATE, "_HandleTweenUpdate");
		arg.Add(iTweenKey.ONUPDATE_PARAMS, true);
        arg.Add(iTweenKey.EASE_TYPE, iTween.EaseType.linear);
		arg.Add(iTweenKey.LOOP_TYPE, iTween.LoopType.once);
		arg.Add(iTweenKey.ON_UPDATE_TARGET, gameObject);
		arg.Add(iTweenKey.ON_COMPLETE, "_HandleTweenComplete");
		arg.Add(iTweenKey.ON_COMPLETE_TARGET, gameObject);
		iTween.ValueTo(gameObject, arg);
	}

	private void _RefreshColor(Color col)
	{
		_startColor = col;
		_UpdateSprite();
	}

	private void _UpdateSprite()
	{
		// Brick alpha multiplies the color's own alpha; for example, 0.8 times 0.5 gives 0.4.
		Color color = _startColor;
		color.a *= _alpha;
		_sprite.color = color;
	}

	private void _HandleTweenUpdate(float value)
	{
		// _startColor is overwritten on each update, so each step lerps from the previous step's
		// color, not the color the fade began with.
		Color currentColor = Color.Lerp(_startColor, _endColor, value);
		_RefreshColor(currentColor);
	}

	/// <summary>
	/// Snaps to the exact target, which the last update may not have reached.
	/// </summary>
	private void _HandleTweenComplete()
	{
		_startColor = _endColor;
	}
}
