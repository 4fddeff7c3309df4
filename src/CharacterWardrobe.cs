/*
 * Dresses the character's outfit, hat and mask sprites from the selections in WardrobeManager,
 * once in Start and again on each matching change event. A slot hides itself when no animation
 * library exists for the item. Otherwise it swaps in a fresh copy of the item's library and
 * restarts the clip. wasWiz tracks per slot whether a copy made here is in place, so each slot's
 * original library is never destroyed but replaced copies are.
 */
using tk2dRuntime.TileMap;
using UnityEngine;
using System.Collections.Generic;

public class CharacterWardrobe : MonoBehaviour
{
	private GameObject outfitObject;
	private GameObject maskObject;
	private GameObject hatObject;

	/// <summary>
	/// Keyed by the slot object's name; a true entry means the slot's current library is a copy
	/// made by _ChangeItem.
	/// </summary>
	private Dictionary<string, bool> wasWiz;
	// Use this for initialization
	void Start () 
	{
	    outfitObject = Social.ObjectFinder.FindChildByName(gameObject, Text.StringTable.sy());
		maskObject = Social.ObjectFinder.FindChildByName(gameObject, Text.StringTable.sZ());
		hatObject = Social.ObjectFinder.FindChildByName(gameObject, Text.StringTable.sz());
        // register event listeners
        Singleton<EventManager>.Instance.AddEventListener(Text.StringTable.BC(), HandleOutfitChange);
        Singleton<EventManager>.Instance.AddEventListener(Text.StringTable.BD(), HandleHatChange);
        Singleton<EventManager>.Instance.AddEventListener(Text.StringTable.BE(), HandleMaskChange);
		wasWiz = new Dictionary<string, bool>();

		HandleOutfitChange(null);
		HandleHatChange(null);
		HandleMaskChange(null);
	}

    private void OnDestroy()
    {
        if(Singleton<EventManager>.exists)
		{
            Singleton<EventManager>.Instance.RemoveEventListener(Text.StringTable.BC(), HandleOutfitChange);
            Singleton<EventManager>.Instance.RemoveEventListener(Text.StringTable.BD(), HandleHatChange);
            Singleton<EventManager>.Instance.RemoveEventListener(Text.StringTable.BE(), HandleMaskChange);
		}
    }
	
	private void HandleOutfitChange(Social.EventData evt)
    {
		var selectedOutfit = Singleton<WardrobeManager>.Instance.selectedOutfit;
		if (selectedOutfit != null)
        {
			_ChangeItem(outfitObject, selectedOutfit.varName);
		}
	}
	private void HandleHatChange(Social.EventData evt)
    {
		var selectedHat = Singleton<WardrobeManager>.Instance.selectedHat;
		if (selectedHat != null)
        {
			_ChangeItem(hatObject, selectedHat.varName);
		}
	}
	private void HandleMaskChange(Social.EventData evt)
    {
		var selectedMask = Singleton<WardrobeManager>.Instance.selectedMask;
		if (selectedMask != null)
        {
			Vector3 pos = maskObject.transform.localPosition;
			// Local z is -0.5 when the mask should sit in front of the hat and -0.15 otherwise.
			pos.z = selectedMask.inFrontOfHat ? -0.5f : -0.15f;
			maskObject.transform.localPosition = pos;
			_ChangeItem(maskObject, selectedMask.varName);
		}
	}

	private void _ChangeItem(GameObject spriteRoot, string varName)
    {
		var spriteController = spriteRoot.GetComponent<tk2dSpriteAnimator>();
		var exists = Singleton<ResourceManager>.Instance.ResourceExists(varName + Text.StringTable.qi());
		// The slot is hidden when the item has no library, and the old library is then left as it
		// is.
		spriteRoot.SetActive(exists);
		if (exists)
        {
			var library = Singleton<ResourceManager>.Instance.GetByName(varName + Text.StringTable.qi());
			var prevLibrary = spriteController.Library.gameObject;
			spriteController.Library = Instantiate(library.GetComponent<tk2dSpriteAnimation>()) as tk2dSpriteAnimation;	
			if (spriteController.GetClipByName(Text.StringTable.QW()) != null)
				spriteController.PlayFromFrame(Text.StringTable.QW(), 0);

			// The first successful change for a slot records it and keeps the original library,
			// and later changes destroy the copy being replaced. A slot that was only ever hidden
			// has no entry yet.
			if (wasWiz.ContainsKey(spriteRoot.name) && wasWiz[spriteRoot.name])
			{
				Destroy(prevLibrary);
			}
			else
			{
				wasWiz.Add(spriteRoot.name, true);
			}
		}
	}
}
