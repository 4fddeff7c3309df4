/*
 * A click first sets the opt-in bool var named by varPicker to true if it is not already set, and
 * then runs the base web page button click.
 */
using UnityEngine;

public class SocialMediaSupportButton : OpenWebPageButton
{
    protected override void OnClick()
    {
        bool isOptedIn = Singleton<VarManager>.Instance.GetVar<bool>(varPicker.selected);

        if(!isOptedIn)
        {
            Singleton<VarManager>.Instance.SetVar<bool>(varPicker.selected, true);
        }

        base.OnClick();
    }
}
