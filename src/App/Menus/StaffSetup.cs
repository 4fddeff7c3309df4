/*
 * Registers nine staff entries with StaffManager in one Execute: four StaffItem rows filed under
 * StringTable.KW() and five StaffRecord rows filed under ka(). Rows are added in the order shown,
 * and each is built inline with nothing shared between them.
 */
using UnityEngine;

namespace App.Menus
{
    public class StaffSetup : global::Tooling.ActionBase
    {
        public StaffSetup() : base(null, null) { }
        public override void Execute()
        {
            // This first row differs from the rest. It passes 0 and an empty string, then null for
            // the next three arguments, including the condition list, while each following
            // StaffItem carries a one-element list holding a LevelCondition.
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffItem(global::Text.StringTable.Kv(), 0, string.Empty, null, null, null, false), global::Text.StringTable.KW());
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffItem(global::Text.StringTable.Kw(), 2500, global::Text.StringTable.KX(), true, false, new System.Collections.Generic.List<global::Social.Condition> { new global::Common.LevelCondition(1, null) }, false), global::Text.StringTable.KW());
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffItem(global::Text.StringTable.Kx(), 5000, global::Text.StringTable.KY(), true, false, new System.Collections.Generic.List<global::Social.Condition> { new global::Common.LevelCondition(1, null) }, false), global::Text.StringTable.KW());
            // This row uses LevelCondition(2, null) where the two rows before it use 1. Its second
            // argument, 22000, is the largest of the four StaffItem rows.
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffItem(global::Text.StringTable.Ky(), 22000, global::Text.StringTable.KZ(), 1, 0, new System.Collections.Generic.List<global::Social.Condition> { new global::Common.LevelCondition(2, null) }, false), global::Text.StringTable.KW());
            // The five StaffRecord rows all use kA() as the third argument and ka() as the group,
            // and their second argument rises 7500, 8000, 8500, 9000, 10000. Their fourth
            // arguments, cQ, cq, cr, cs and ct, are also registered in StatisticsSetup against
            // GameEvent.INGAME_EVENT_STARTED.
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffRecord(global::Text.StringTable.Kz(), 7500, global::Text.StringTable.kA(), global::Text.StringTable.cQ(), string.Empty), global::Text.StringTable.ka());
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffRecord(global::Text.StringTable.kB(), 8000, global::Text.StringTable.kA(), global::Text.StringTable.cq(), string.Empty), global::Text.StringTable.ka());
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffRecord(global::Text.StringTable.kb(), 8500, global::Text.StringTable.kA(), global::Text.StringTable.cr(), string.Empty), global::Text.StringTable.ka());
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffRecord(global::Text.StringTable.kC(), 9000, global::Text.StringTable.kA(), global::Text.StringTable.cs(), string.Empty), global::Text.StringTable.ka());
            Singleton<StaffManager>.Instance.RegisterStaff(new global::Services.StaffRecord(global::Text.StringTable.kc(), 10000, global::Text.StringTable.kA(), global::Text.StringTable.ct(), string.Empty), global::Text.StringTable.ka());
        }
    }
}
