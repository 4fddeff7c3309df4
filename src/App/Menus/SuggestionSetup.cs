/*
 * Fills SuggestionManager with eleven tips and then completes the command. Initialize runs before
 * any AddTip, so the tips go to a manager that has already been through Initialize in this run.
 * _CommandDone with StringTable.aU() fires only after the last tip is added; aU() is the same
 * value SocialFeaturesCheck reports when social features are on.
 */
using UnityEngine;

namespace App.Menus
{
    public class SuggestionSetup : global::Tooling.ActionBase
    {
        public SuggestionSetup() : base(null, null) { }
        public override void Execute()
        {
            Singleton<SuggestionManager>.Instance.Initialize();
            
            // Every tip gets its own new empty Condition array and the same second argument, 1. To
            // give one tip conditions, fill the array on that line only.
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.kw(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.kX(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.kx(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.kY(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.ky(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.kZ(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.kz(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.LA(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.La(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.LB(), new global::Social.Condition[0]), 1);
            Singleton<SuggestionManager>.Instance.AddTip(new global::Services.SuggestionTip(global::Text.StringTable.Lb(), new global::Social.Condition[0]), 1);


            _CommandDone(global::Text.StringTable.aU(), null);
        }
    }
}
