/*
 * Sets a divider's label to the translated divider name. If the divider's language id is one of
 * the world names, the label gets a prefix with the translated WORLD word and a one-based number.
 */
using UnityEngine;
using Social;

public class WorldTitleRenderer : DividerRenderer
{
    public override void SetData(BaseEntry item)
    {
        // IndexOf returns -1 when the id is not a world name, and then the else branch shows only
        // the translated name.
        int worldIndex = Singleton<WorldManager>.Instance.worldNames.IndexOf(divider.languageID);

        if(worldIndex >= 0)
        {
            // Example: an id at index 0 gives the translated WORLD word, then " 1: ", then the
            // translated name.
            _label.text = Singleton<LanguageManager>.Instance.GetById(UILanguageManager.WORLD) + " " + (worldIndex+1) + ": " + Singleton<LanguageManager>.Instance.GetById(divider.languageID);
        }
        else
        {
            _label.text = Singleton<LanguageManager>.Instance.GetById(divider.languageID); 
        }
    }
}
