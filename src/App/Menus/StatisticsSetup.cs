/*
 * Registers statistics variables with StatisticsManager in three groups, then links two of them
 * with a multiplier. Continuous variables come first, then count variables, each tied to one event
 * from Tasks.GameEvent, LevelEvent or InteractionEvent, then count-data variables, where several
 * entries share one event. The final RegisterVarMultiplier call names aI and kD, both registered
 * in the first group, and takes its factor from SettingsManager. Several accessors used here, such
 * as BA, BB, Ba, az and cq through cQ, also appear in SaveDataRegistration or StaffSetup.
 */
using UnityEngine;

namespace App.Menus
{
    /// <summary>
    /// No fields. Everything Execute does goes through the StatisticsManager and SettingsManager
    /// singletons.
    /// </summary>
    public class StatisticsSetup : global::Tooling.ActionBase
    {
        public StatisticsSetup() : base(null, null) { }
        public override void Execute()
        {
            // Eighteen continuous variables. The first flag is true only for aI, kD and dJ, and
            // the second flag is false for all of them. The multiplier at the end names aI and kD,
            // so removing either leaves that call naming a variable this method no longer
            // registers.
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.aI(), true, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kD(), true, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.aX(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kd(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kE(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.ke(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kF(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kf(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kG(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kg(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.DL(), false, false);
            // dJ is the only continuous variable after the first two whose first flag is true.
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.dJ(), true, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kH(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kh(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.dF(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kI(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.ki(), false, false);
            Singleton<StatisticsManager>.Instance.RegisterContinousVar(global::Text.StringTable.kJ(), false, false);
            
            // Eleven count variables, each given one event value. Most are GameEvent values; kk
            // uses LevelEvent.COMPLETED and km uses InteractionEvent.SHARE_TOWER, so
            // RegisterCountVar is passed values from all three event types.
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.Du(), global::Tasks.GameEvent.ROTATE, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.ax(), global::Tasks.GameEvent.BRICK_DROPPED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.aY(), global::Tasks.GameEvent.BRICK_DISCARDED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.kj(), global::Tasks.GameEvent.BRICK_SPAWNED, false, false);
            // kK is the only count variable with both flags true; km below has only its first flag
            // set.
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.kK(), global::Tasks.GameEvent.ROOF_PLACED, true, true);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.kk(), global::Tasks.LevelEvent.COMPLETED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.kL(), global::Tasks.GameEvent.POWERUP_ACQUIRED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.kl(), global::Tasks.GameEvent.POWERUP_UPGRADED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.kM(), global::Tasks.GameEvent.POWERUP_UPGRADED_TO_MAX, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.km(), global::Tasks.InteractionEvent.SHARE_TOWER, true, false);
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.Eg(), global::Tasks.GameEvent.OBSTACLE_HIT, false, false);
            
            // Seven count-data variables, all registered against the same POWERUP_USED value, and
            // only Ba has its first flag true. BA, BB, Ba and az are the same accessors
            // SaveDataRegistration passes to RegisterVar.
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.BA(), global::Tasks.GameEvent.POWERUP_USED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.BB(), global::Tasks.GameEvent.POWERUP_USED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.Ba(), global::Tasks.GameEvent.POWERUP_USED, true, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.az(), global::Tasks.GameEvent.POWERUP_USED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kN(), global::Tasks.GameEvent.POWERUP_USED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kn(), global::Tasks.GameEvent.POWERUP_USED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kO(), global::Tasks.GameEvent.POWERUP_USED, false, false);
            // Six count-data variables on INGAME_EVENT_STARTED. cQ, cq, cr, cs and ct are also the
            // fourth arguments of the StaffRecord rows in StaffSetup, while GS appears only here.
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.cq(), global::Tasks.GameEvent.INGAME_EVENT_STARTED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.cs(), global::Tasks.GameEvent.INGAME_EVENT_STARTED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.ct(), global::Tasks.GameEvent.INGAME_EVENT_STARTED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.cr(), global::Tasks.GameEvent.INGAME_EVENT_STARTED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.cQ(), global::Tasks.GameEvent.INGAME_EVENT_STARTED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.GS(), global::Tasks.GameEvent.INGAME_EVENT_STARTED, false, false);
            // DX is registered with RegisterCountVar as a plain count on INGAME_EVENT_ENDED. The
            // six lines after it register count-data variables on the same event.
            Singleton<StatisticsManager>.Instance.RegisterCountVar(global::Text.StringTable.DX(), global::Tasks.GameEvent.INGAME_EVENT_ENDED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.ko(), global::Tasks.GameEvent.INGAME_EVENT_ENDED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kP(), global::Tasks.GameEvent.INGAME_EVENT_ENDED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kp(), global::Tasks.GameEvent.INGAME_EVENT_ENDED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kQ(), global::Tasks.GameEvent.INGAME_EVENT_ENDED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kq(), global::Tasks.GameEvent.INGAME_EVENT_ENDED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kR(), global::Tasks.GameEvent.INGAME_EVENT_ENDED, false, false);
            // Ten count-data variables on InteractionEvent.MENU_OPENED, all with both flags false.
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kr(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kS(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.ks(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kT(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kt(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kU(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.ku(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kV(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kv(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            Singleton<StatisticsManager>.Instance.RegisterCountDataVar(global::Text.StringTable.kW(), global::Tasks.InteractionEvent.MENU_OPENED, false, false);
            
            // Placed after every registration, so aI and kD are both registered before the
            // multiplier names them. heightToScoreFactor is read from SettingsManager at the
            // moment this line runs.
            Singleton<StatisticsManager>.Instance.RegisterVarMultiplier(global::Text.StringTable.aI(), global::Text.StringTable.kD(), Singleton<SettingsManager>.Instance.heightToScoreFactor);
        }
    }
}
