/*
 * Adds seven TowerLevelData entries to TowerLevelManager in order; the second argument counts 0
 * through 6 and the fifth is always 0.
 */
using UnityEngine;

namespace App.Menus
{
    public class TowerLevelSetup : global::Tooling.ActionBase
    {
        public TowerLevelSetup() : base(null, null) { }
        public override void Execute()
        {
            // Through the sixth row, the third argument grows by 15, 17, 19, 21, 23 (from 15 to
            // 110), and the fourth grows by 25 (from 50 to 175).
            Singleton<TowerLevelManager>.Instance.AddTowerLevel(new global::Items.TowerLevelData(global::Text.StringTable.LC(), 0, 15, 50, 0));
            Singleton<TowerLevelManager>.Instance.AddTowerLevel(new global::Items.TowerLevelData(global::Text.StringTable.Lc(), 1, 30, 75, 0));
            Singleton<TowerLevelManager>.Instance.AddTowerLevel(new global::Items.TowerLevelData(global::Text.StringTable.LD(), 2, 47, 100, 0));
            Singleton<TowerLevelManager>.Instance.AddTowerLevel(new global::Items.TowerLevelData(global::Text.StringTable.Ld(), 3, 66, 125, 0));
            Singleton<TowerLevelManager>.Instance.AddTowerLevel(new global::Items.TowerLevelData(global::Text.StringTable.LE(), 4, 87, 150, 0));
            Singleton<TowerLevelManager>.Instance.AddTowerLevel(new global::Items.TowerLevelData(global::Text.StringTable.Le(), 5, 110, 175, 0));
            // The last row leaves both patterns: its third argument is 250 and its fourth is 40.
            Singleton<TowerLevelManager>.Instance.AddTowerLevel(new global::Items.TowerLevelData(global::Text.StringTable.LF(), 6, 250, 40, 0));
        }
    }
}
