/*
 * Finds the world-select menu objects by name among objects tagged GameMenu, and passes a
 * fractional world index to the floor, world list and score board. Every getter calls Init, which
 * searches only once and caches the results, so the getters work even before Start has run.
 */
using UnityEngine;

public class WorldSelectManager : Singleton<WorldSelectManager>
{
	private Floor _floor;
	private WorldItemListContainer _worldItemListContainer;
	private WorldScoreBoardContainer _worldScoreBoardContainer;
	private GameObject _startButton;
	private GameObject _shopButton;
	private GameObject _settingButtons;
	private float _worldIndex;
	private bool _initialized = false;

	public Floor floor
	{
		get
		{
			Init();
			return _floor;
		}
	}

	public WorldItemListContainer worldItemListContainer
	{
		get
		{
			Init();
			return _worldItemListContainer;
		}
	}

	public WorldScoreBoardContainer worldScoreBoardContainer
	{
		get
		{
			Init();
			return _worldScoreBoardContainer;
		}
	}

	public GameObject startButton
	{
		get
		{
			Init();
			return _startButton;
		}
	}

	public GameObject shopButton
	{
		get
		{
			Init();
			return _shopButton;
		}
	}

	public GameObject settingButtons
	{
		get
		{
			Init();
			return _settingButtons;
		}
	}

	/// <summary>
	/// The float is passed on unchanged; for example, 1.5 becomes the floor's houseIndex and both
	/// containers' worldIndex.
	/// </summary>
	public float worldIndex
	{
		get
		{
			return _worldIndex;
		}
		set
		{
			_worldIndex = value;
			_Update(_worldIndex);
		}
	}

    void Start()
    {
        Init();
    }

	public void Init()
	{
		// After the first search, calls return at once, so objects created later are never found.
		if(_initialized)
		{
			return;
		}
		GameObject[] objs = GameObject.FindGameObjectsWithTag("GameMenu");
		for (int i=0; i<objs.Length; i++)
		{
			GameObject obj = objs[i];
			// Matching is by exact object name; any object not found leaves its field null.
			switch(obj.name)
			{
				case ("floor"):
					_floor = obj.GetComponent<Floor>();
					break;
				case ("WorldListContainer"):
					_worldItemListContainer = obj.GetComponent<WorldItemListContainer>();
					break;
				case ("WorldScoreBoardContainer"):
					_worldScoreBoardContainer = obj.GetComponent<WorldScoreBoardContainer>();
					break;
				case ("StartButton"):
					_startButton = obj;
					break;
				case ("ShopButton"):
					_shopButton = obj;
					break;
				case ("Settings"):
					_settingButtons = obj;
					break;
			}
		}
		_initialized = true;

	}

	public void Reset()
	{
		if (_worldItemListContainer != null)
		{
			_worldItemListContainer.UpdateLists();
		}
	}

	/// <summary>
	/// The floor, list and score board must all have been found, because each assignment below
	/// dereferences them.
	/// </summary>
	private void _Update(float worldIndex)
	{
		if(!_initialized)
		{
			Init();
		}

		_floor.houseIndex = worldIndex;
		_worldItemListContainer.worldIndex = worldIndex;
		_worldScoreBoardContainer.worldIndex = worldIndex;
	}
}
