/*
 * One upgrade-level icon that switches between an on child and an off child; it starts off, and
 * IsOn shows exactly one of the two.
 */
using UnityEngine;
using Social;

public class UpgradeLevel : MonoBehaviour {
	
	
	private GameObject onObject;
	private GameObject offObject;
	
	void Awake ()
	{
		onObject = ObjectFinder.FindChildByName(gameObject, VarConsts.SHOP_DESCRIPTION_UPGRADE_PANEL_LEVEL_ON_NAME);
		offObject = ObjectFinder.FindChildByName(gameObject, VarConsts.SHOP_DESCRIPTION_UPGRADE_PANEL_LEVEL_OFF_NAME);
		this.IsOn = false;
	}
	
	public bool IsOn {
		set
		{
			onObject.SetActive(value);
			offObject.SetActive(!value);
		}
	}
}
