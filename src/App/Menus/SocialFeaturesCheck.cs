/*
 * Completes the command with StringTable.aM() when SettingsManager.useSocialFeatures is false and
 * with aU() otherwise, so each Execute makes exactly one _CommandDone call.
 */
using UnityEngine;

namespace App.Menus
{
    public class SocialFeaturesCheck : global::Tooling.ActionBase
    {
        public SocialFeaturesCheck() : base(null, null) { }
        public override void Execute()
        {
            if (Singleton<SettingsManager>.Instance.useSocialFeatures == false)
            {
                _CommandDone(global::Text.StringTable.aM(), null);
            }
            else
            {
                _CommandDone(global::Text.StringTable.aU(), null);
            }
        }
    }
}
