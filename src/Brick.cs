using Items;
using Text;
using UnityEngine;

/// <summary>
/// A brick of the tower. Spawned under the player's control, it moves sideways across the floor
/// until it is dropped; then it falls onto the tower, where BrickManager places it or lets it drop.
/// There is no physics: the brick moves itself.
/// </summary>
public class Brick : MonoBehaviour
{
	public const float WIDTH = 2f;

	public const float HEIGHT = 1f;

	/// <summary>
	/// Its sprite, 0 to 6.
	/// </summary>
	public int type;

	public bool underControl;

	public bool placed;

	public float speedWhenPlaced;

	public int coinsWorth = 1;

	/// <summary>
	/// Cleared by whoever pays the brick's coins another way, so they are not paid twice.
	/// </summary>
	public bool needAddCoin = true;

	protected BrickCollisionController _collisionController;

	protected bool _frozen;

	protected bool _physicsPaused;

	private string _state;

	private object _stateData;

	private float _direction = 1f;

	private bool _falling;

	private float _landY;

	private float _left;

	private float _right;

	public string state
	{
		get { return _state; }
	}

	public object stateData
	{
		get { return _stateData; }
	}

	public BrickCollisionController collisionController
	{
		get { return _collisionController; }
	}

	void Awake()
	{
		_CreateCollisionController();
	}

	protected virtual void _CreateCollisionController()
	{
		_collisionController = gameObject.AddComponent<BrickCollisionController>();
	}

	/// <summary>
	/// A rigidbody, where the brick has one, is kinematic while the brick is under control, frozen or
	/// paused; nothing simulates it, the brick moves itself either way.
	/// </summary>
	protected virtual void _UpdateKinematic()
	{
		if (rigidbody == null)
			return;

		rigidbody.isKinematic = underControl || _frozen || _physicsPaused;
	}

	public void ChangeState(string newState, object data = null)
	{
		_state = newState;
		_stateData = data;
		_UpdateKinematic();
	}

	public float GetRealWidth()
	{
		return WIDTH * transform.localScale.x;
	}

	/// <summary>
	/// Starts the brick under control, moving sideways between left and right.
	/// </summary>
	public void Spawn(float left, float right)
	{
		_left = left;
		_right = right;
		underControl = true;
		_UpdateKinematic();
	}

	/// <summary>
	/// The player lets go: the brick falls toward landY.
	/// </summary>
	public void Drop(float landY)
	{
		underControl = false;
		_falling = true;
		_landY = landY;
		speedWhenPlaced = Singleton<WorldManager>.Instance.currentWorld.dropSpeed * 2f;
		_UpdateKinematic();
	}

	void Update()
	{
		if (Singleton<GameManager>.Instance.paused)
		{
			return;
		}
		World world = Singleton<WorldManager>.Instance.currentWorld;
		Vector3 position = transform.position;
		if (underControl)
		{
			position.x += _direction * world.windForce * Time.deltaTime;
			if (position.x >= _right || position.x <= _left)
			{
				position.x = Mathf.Max(_left, Mathf.Min(_right, position.x));
				_direction = -_direction;
			}
			transform.position = position;
			Singleton<EventManager>.Instance.DispatchEvent(new Tasks.GameEvent(Tasks.GameEvent.BRICK_MOVED, this));
		}
		else if (_falling)
		{
			position.y = Mathf.Max(_landY, position.y - speedWhenPlaced * Time.deltaTime);
			transform.position = position;
			if (position.y <= _landY)
			{
				_falling = false;
				Singleton<BrickManager>.Instance.Land(this);
			}
		}
	}

	/// <summary>
	/// Keeps the coins paid last and adds them to the total.
	/// </summary>
	public virtual void AddCoins(int extraCoins)
	{
		Singleton<VarManager>.Instance.SetVar<int>(StringTable.ki(), extraCoins);
		Singleton<VarManager>.Instance.AddToVar<int>(StringTable.dJ(), extraCoins);
		AddCoinsEffect(extraCoins, transform.position);
	}

	public void AddCoinsEffect(int coins, Vector3 position)
	{
		Singleton<BrickManager>.Instance.AddCoinsEffect(coins, position);
	}
}
