using System.Collections.Generic;
using Services;
using Social;
using UnityEngine;

/// <summary>
/// Saves the registered variables in PlayerPrefs when a registered save event is dispatched (and
/// when the program quits), and gives them back their saved values at load and when they are
/// registered after it.
/// </summary>
public class SaveDataManager : Singleton<SaveDataManager>
{
	public const string SAVE_KEY = "SaveData";

	public SaveData saveData;

	private List<string> _saveEvents = new List<string>();

	private bool _loading;

	public void Init()
	{
		if (saveData == null)
		{
			saveData = new SaveData();
		}
	}

	public void RegisterVar(string varName)
	{
		if (!saveData.vars.Contains(varName))
		{
			saveData.vars.Add(varName);
		}
		_Restore(varName);
	}

	public void RegisterSaveEvent(string eventName)
	{
		if (_saveEvents.Contains(eventName))
		{
			return;
		}
		_saveEvents.Add(eventName);
		EventManager.Instance.AddEventListener(eventName, _HandleSaveEvent);
	}

	/// <summary>
	/// Writes every registered variable that exists; the key is what asked for the save.
	/// </summary>
	public bool Save(string key)
	{
		if (_loading || saveData == null)
		{
			return false;
		}
		foreach (string varName in saveData.vars)
		{
			if (VarManager.Instance.HasVar(varName))
			{
				saveData.values[varName] = VarManager.Instance.GetVarGeneric(varName);
			}
		}
		PlayerPrefs.SetString(SAVE_KEY, saveData.ToJson());
		PlayerPrefs.Save();
		return true;
	}

	/// <summary>
	/// False when there is no save.
	/// </summary>
	public bool Load()
	{
		if (!PlayerPrefs.HasKey(SAVE_KEY))
		{
			return false;
		}
		saveData.FromJson(PlayerPrefs.GetString(SAVE_KEY));
		foreach (string varName in saveData.vars)
		{
			_Restore(varName);
		}
		return true;
	}

	private void _Restore(string varName)
	{
		object value;
		if (saveData.values.TryGetValue(varName, out value))
		{
			_loading = true;
			VarManager.Instance.SetVarGeneric(varName, value);
			_loading = false;
		}
	}

	private void _HandleSaveEvent(EventData e)
	{
		Save(e.type);
	}

	void OnApplicationQuit()
	{
		Save(SAVE_KEY);
	}

}
