using System.Collections.Generic;
using Items;
using Social;
using Tasks;
using Text;
using UnityEngine;

/// <summary>
/// The round's tower. START_GAME spawns a brick above the tower, moving sideways; a tap drops it.
/// A brick that overlaps the top of the tower is placed (BRICK_PLACED: height, score and the
/// round's brick count grow, and the tower levels passed are checkpoints); one that misses drops
/// (BRICK_DROPPED: a life is lost). The next brick follows while lives remain and spawning isn't
/// paused.
/// </summary>
public class BrickManager : Singleton<BrickManager>
{
	/// <summary>
	/// How far left and right of the centre a world's floor reaches.
	/// </summary>
	public class FloorWidthRange
	{
		public float left;
		public float right;

		public FloorWidthRange(float left, float right)
		{
			this.left = left;
			this.right = right;
		}
	}

	private const float SPAWN_HEIGHT = 3f;

	private const float SPAWN_DELAY = 0.5f;

	/// <summary>
	/// An undone brick stays this long, for the companion's bolt to strike it.
	/// </summary>
	private const float UNDO_TIME = 0.5f;

	private List<Brick> _tower = new List<Brick>();

	private Brick _currentBrick;

	private bool _spawnPaused;

	private int _checkpoint;

	public Brick currentBrick
	{
		get { return _currentBrick; }
	}

	void Awake()
	{
		EventManager.Instance.AddEventListener(GameEvent.START_GAME, _HandleStartGame);
		EventManager.Instance.AddEventListener(GameEvent.RESET_GAME, _HandleResetGame);
		EventManager.Instance.AddEventListener(StateChangeEvent.CHANGE, _HandleStateChange);
		EventManager.Instance.AddEventListener(GameEvent.END_GAME, _HandleEndGame);
		EventManager.Instance.AddEventListener(GameEvent.EXTRA_LIFE, _HandleExtraLife);
	}

	void OnDestroy()
	{
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleStartGame);
			EventManager.Instance.RemoveEventListener(GameEvent.RESET_GAME, _HandleResetGame);
			EventManager.Instance.RemoveEventListener(StateChangeEvent.CHANGE, _HandleStateChange);
			EventManager.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEndGame);
			EventManager.Instance.RemoveEventListener(GameEvent.EXTRA_LIFE, _HandleExtraLife);
		}
	}

	private float _towerTop
	{
		get { return _tower.Count * Brick.HEIGHT; }
	}

	private FloorWidthRange _floor
	{
		get { return Singleton<WorldManager>.Instance.currentFloorWidthRange ?? new FloorWidthRange(-3f, 3f); }
	}

	private void _HandleStartGame(EventData e)
	{
		_Clear();
		int startHealth = Singleton<SettingsManager>.Instance.startHealth;
		VarManager vars = Singleton<VarManager>.Instance;
		vars.SetVar<bool>("is_first_time", vars.GetVar<int>(VariableName.GAME_PLAY_COUNT) == 0);
		vars.SetVar<int>(VariableDefinitions.lifeLimit, startHealth);
		vars.SetVar<int>("health", startHealth);
		vars.SetVar<int>("score", 0);
		vars.SetVar<int>("first_brick", 0);
		vars.SetVar<float>(VarKey.DISTANCE, 0f);
		vars.SetVar<int>(Constants.PLAYER_MOVE, 0);
		vars.SetVar<int>(VarConstants.CONTINUED_GAME_COST, 1);
		vars.SetVar<int>(NEConstants.key_GateStartTimestamp, Singleton<LogUtil>.Instance.GetTimeStamp());
		_spawnPaused = false;
		_checkpoint = 0;
		_Spawn();
	}

	/// <summary>
	/// A continued game gets its lives back and plays on.
	/// </summary>
	private void _HandleStateChange(EventData e)
	{
		if (((StateChangeEvent)e).stateName != StateConstants.CONTINUED_GAME)
		{
			return;
		}
		Singleton<VarManager>.Instance.SetVar<int>("health", Singleton<VarManager>.Instance.GetVar<int>(VariableDefinitions.lifeLimit));
		if (_currentBrick == null)
		{
			_Spawn();
		}
	}

	/// <summary>
	/// A round played: spawning stops, the player is no longer playing for the first time, and the
	/// world gains a power point.
	/// </summary>
	private void _HandleEndGame(EventData e)
	{
		PauseSpawn();
		Singleton<VarManager>.Instance.AddToVar<int>(VariableName.GAME_PLAY_COUNT, 1);
		string powerPoints = Singleton<WorldManager>.Instance.currentWorld.id + WorldDataKeys.POWER_POINT;
		NELogger.Log("Power point for " + Singleton<WorldManager>.Instance.currentWorld.id + ": " + (Singleton<VarManager>.Instance.GetVar<int>(powerPoints) + 1));
		Singleton<VarManager>.Instance.AddToVar<int>(powerPoints, 1);
	}

	private void _HandleExtraLife(EventData e)
	{
		Singleton<VarManager>.Instance.AddToVar<int>("health", 1);
		NELogger.Log("Extra life: health " + Singleton<VarManager>.Instance.GetVar<int>("health"));
	}

	private void _HandleResetGame(EventData e)
	{
		_Clear();
	}

	private void _Clear()
	{
		CancelInvoke();
		foreach (Brick brick in _tower)
		{
			Destroy(brick.gameObject);
		}
		_tower.Clear();
		if (_currentBrick != null)
		{
			Destroy(_currentBrick.gameObject);
		}
		_currentBrick = null;
	}

	private void _Spawn()
	{
		if (_spawnPaused)
		{
			return;
		}
		_currentBrick = _Create<Brick>("Brick", _floor.left);
		_currentBrick.type = Random.Range(0, 7);
		_currentBrick.gameObject.AddComponent<BrickMovementScaleBehaviour>();
		_currentBrick.Spawn(_floor.left, _floor.right);
		NELogger.Log("Brick spawned at height " + _towerTop);
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_SPAWNED, _currentBrick));
	}

	private T _Create<T>(string prefab, float x) where T : Brick
	{
		GameObject go = Singleton<ResourceManager>.Instance.InstantiateByName(prefab, new Vector3(x, _towerTop + SPAWN_HEIGHT, 0f), null);
		return go.GetComponent<T>();
	}

	/// <summary>
	/// The player's tap on the game: drops the brick under control.
	/// </summary>
	void OnClick()
	{
		if (_currentBrick == null || !_currentBrick.underControl || Singleton<GameManager>.Instance.paused)
		{
			return;
		}
		_currentBrick.Drop(_towerTop);
	}

	/// <summary>
	/// A falling brick reached the top of the tower: it is placed when it overlaps it, else it drops.
	/// </summary>
	public void Land(Brick brick)
	{
		_currentBrick = null;
		float left = _floor.left;
		float right = _floor.right;
		if (_tower.Count > 0)
		{
			Brick top = _tower[_tower.Count - 1];
			left = top.transform.position.x - top.GetRealWidth() / 2f;
			right = top.transform.position.x + top.GetRealWidth() / 2f;
		}
		VarManager vars = Singleton<VarManager>.Instance;
		if (brick.collisionController.Overlaps(brick, left, right))
		{
			_tower.Add(brick);
			brick.placed = true;
			vars.SetVar<float>(VarKey.DISTANCE, _towerTop);
			vars.AddToVar<int>("score", Mathf.RoundToInt(Brick.HEIGHT * Singleton<SettingsManager>.Instance.heightToScoreFactor));
			vars.AddToVar<int>("first_brick", 1);
			NELogger.Log("Brick placed: height " + _towerTop + ", score " + vars.GetVar<int>("score"));
			EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_PLACED, brick));
			if (brick.needAddCoin)
			{
				brick.AddCoins(brick.coinsWorth);
			}
			_CheckCheckpoint();
		}
		else
		{
			vars.AddToVar<int>("health", -1);
			NELogger.Log("Brick dropped: health " + vars.GetVar<int>("health"));
			EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_DROPPED, brick));
			Destroy(brick.gameObject);
		}
		if (vars.GetVar<int>("health") > 0)
		{
			Invoke("_Spawn", SPAWN_DELAY);
		}
	}

	/// <summary>
	/// Each tower level the height reaches is a checkpoint: its points and bonus are scored and the
	/// sky moves on a level.
	/// </summary>
	private void _CheckCheckpoint()
	{
		List<TowerLevelData> levels = Singleton<TowerLevelManager>.Instance.towerLevels;
		if (_checkpoint >= levels.Count || _towerTop < levels[_checkpoint].height)
		{
			return;
		}
		TowerLevelData level = levels[_checkpoint];
		_checkpoint++;
		NELogger.Log("Checkpoint " + level.id + " reached");
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.CHECKPOINT_REACHED, level));
		Singleton<VarManager>.Instance.AddToVar<int>("score", level.points + level.bonus);
		Singleton<VarManager>.Instance.AddToVar<int>(Constants.PLAYER_MOVE, 1);
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.CHECKPOINT_SOLIDIFIED, level));
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.CHECKPOINT_END, level));
	}

	/// <summary>
	/// A placed brick can be undone, but not the roof, nor while a brick falls onto it.
	/// </summary>
	public bool canUndo
	{
		get { return _tower.Count > 0 && !(_tower[_tower.Count - 1] is Roof) && (_currentBrick == null || _currentBrick.underControl); }
	}

	/// <summary>
	/// The top brick leaves the tower (UNDO_USED) and goes once the companion's bolt has struck it.
	/// </summary>
	public void Undo()
	{
		Brick brick = _tower[_tower.Count - 1];
		_tower.RemoveAt(_tower.Count - 1);
		Singleton<VarManager>.Instance.SetVar<float>(VarKey.DISTANCE, _towerTop);
		NELogger.Log("Brick undone: height " + _towerTop);
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.UNDO_USED, brick));
		Destroy(brick.gameObject, UNDO_TIME);
	}

	public void PauseSpawn()
	{
		_spawnPaused = true;
		CancelInvoke("_Spawn");
	}

	/// <summary>
	/// Ends the tower: the brick under control is discarded and the roof is set on top.
	/// </summary>
	public void PrepareRoofSpawn()
	{
		if (_currentBrick != null)
		{
			EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.BRICK_DISCARDED, _currentBrick));
			Destroy(_currentBrick.gameObject);
			_currentBrick = null;
		}
		Roof roof = _Create<Roof>("Roof", _tower.Count > 0 ? _tower[_tower.Count - 1].transform.position.x : 0f);
		roof.transform.position = new Vector3(roof.transform.position.x, _towerTop, 0f);
		roof.placed = true;
		_tower.Add(roof);
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_SPAWNED, roof));
	}

	public void AddCoinsEffect(int coins, Vector3 position)
	{
		NELogger.Log("+" + coins + " coins at " + position);
	}
}
