/*
 * Holds a SubMenuPicker whose selected name is read by notification icons under this button.
 */
using UnityEngine;

public class UISubMenuButton : MonoBehaviour 
{
	public SubMenuPicker subMenu = new SubMenuPicker();	
}
