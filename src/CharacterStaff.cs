/*
 * Keeps the character's staff sprite showing the selected staff. In Start and on each
 * staff-changed event it loads that staff's animation library by name, gives the animator its own
 * copy, and restarts the clip if the new library has it.
 */
using tk2dRuntime.TileMap;
using UnityEngine;

public class CharacterStaff : MonoBehaviour
{
	private GameObject sprite;
	/// <summary>
	/// True only during the call from Start, so the library the animator began with is kept; every
	/// later change destroys the copy it replaces.
	/// </summary>
	private bool isWiz = true;

	// Use this for initialization
	void Start () 
	{
		sprite = Social.ObjectFinder.FindChildByName(gameObject, Text.StringTable.TA());

		// register event listeners
        Singleton<EventManager>.Instance.AddEventListener(Text.StringTable.jj(), HandleStaffChanged);

		HandleStaffChanged(null);
		isWiz = false;
	}
	
	private void OnDestroy ()	
	{
		if(Singleton<EventManager>.exists)
		{
		    Singleton<EventManager>.Instance.RemoveEventListener(Text.StringTable.jj(), HandleStaffChanged);
		}
	}

	private void HandleStaffChanged(Social.EventData evt)
    {		
		var selectedStaff = Singleton<StaffManager>.Instance.selectedStaff;
		if (selectedStaff == null)
        {
			return;
        }
		
		var spriteController = sprite.GetComponent<tk2dSpriteAnimator>();
		var library = Singleton<ResourceManager>.Instance.GetByName(selectedStaff.varName + Text.StringTable.qi());
		var prevLibrary = spriteController.Library.gameObject;
		spriteController.Library = Instantiate(library.GetComponent<tk2dSpriteAnimation>()) as tk2dSpriteAnimation;	
		if (spriteController.GetClipByName(Text.StringTable.QW()) != null)
			spriteController.PlayFromFrame(Text.StringTable.QW(), 0);

		if (!isWiz)
		{
			Destroy(prevLibrary);
		}
	}
	
}
