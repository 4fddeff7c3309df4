/*
 * On click, copies the last saved name into the settings nickname, then calls RalmeTor.Show(-1).
 */
using UnityEngine;

public class RalmeTorButton : MonoBehaviour
{
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

	void OnClick()
	{
      SettingsManager.Instance.nickname = VarManager.Instance.GetVar<string>(VarConsts.CONFIG_LAST_NAME);
      NELogger.Log("press ralmetor icon");
      RalmeTor.Show(-1);
      NELogger.Log("hidden RalmeTorButton");
	}
}
