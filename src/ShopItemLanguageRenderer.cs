/*
 * Renders the language option and shows the current language's flag, rebuilding it on every
 * language change. The previous flag is destroyed first. The new flag is fetched by name, the
 * current language var plus ".icon", and added under FlagPlace.
 */
using UnityEngine;
using Social;

public class ShopItemLanguageRenderer : ShopItemRenderer {
    
    private GameObject _flag;

    /// <summary>
    /// Left empty so no base icon is added; the flag takes its place.
    /// </summary>
    protected override void _AddIcon (){

    }

    protected override void _HandleLanguageChanged (EventData e = null)
	{
		base._HandleLanguageChanged (e);

        _UpdateFlag();
	}

    private void _UpdateFlag(){

        if(_flag != null){
            Destroy(_flag);
        }

        string flagIconName = Singleton<VarManager>.Instance.GetVar<string>(AdvancedOptionsVars.CURRENT_LANGUAGE) + ".icon";

        _flag = NGUITools.AddChild(
            ObjectFinder.FindChildByName(gameObject, "FlagPlace"),
            Singleton<ResourceManager>.Instance.GetByName(flagIconName));
    }
}
