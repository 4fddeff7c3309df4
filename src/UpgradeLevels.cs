/*
 * A row of upgrade-level icons lit to match an int variable. Child UpgradeLevel icons are sorted
 * by name, and setting varName subscribes the row to that variable's event so the icons follow
 * every change.
 */
using UnityEngine;
using Common;
using Social;

public class UpgradeLevels : MonoBehaviour {
	
	
	private UpgradeLevel[] levels;
	
	private string currentVarName;
	
	void Awake() {
		levels = gameObject.GetComponentsInChildren<UpgradeLevel>();
		
		// Icons are ordered by comparing their GameObject names as text, not by their order in the
		// hierarchy.
		System.Array.Sort (levels, new NameComparer());
		
		if(currentVarName != null)
		{
			_OnUpdateLevels();
		}
	}
	
	void OnDestroy() {
		if (currentVarName != null && EventManager.exists && !string.IsNullOrEmpty(currentVarName))
		{
			EventManager.Instance.RemoveEventListener(currentVarName, _OnUpdateLevels);
		}
	}
	
	public string varName {
		set {
			if (currentVarName != null && EventManager.exists)
			{
				EventManager.Instance.RemoveEventListener(currentVarName, _OnUpdateLevels);
			}
			currentVarName = value;
			EventManager.Instance.AddEventListener(currentVarName, _OnUpdateLevels);
			if(levels != null)
			{
				_OnUpdateLevels();
			}
		}
	}
	
	public GameObject currentLevelObject {
		get {
			int level = VarManager.Instance.GetVar<int>(currentVarName);
			
			// Level n maps to icon n-1; level 0, or a level above the icon count, gives null.
			if(level > 0 && level <= levels.Length)
			{
				return levels[level - 1].gameObject;
			}
			return null;
		}
	}
	
	private void _OnUpdateLevels(EventData gameEvent = null)
	{
		int level = VarManager.Instance.GetVar<int>(currentVarName);
		for (int i = 0; i < levels.Length; i++)
		{
			// Example: level 2 with three icons lights the first two and leaves the third off.
			levels[i].IsOn = level > i;
		}
	}
}
