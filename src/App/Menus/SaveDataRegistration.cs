/*
 * Resets the save-data singleton and then registers a fixed list of variables with it, all in one
 * pass of Execute. A new Services.SaveData is put into SaveDataManager.saveData first, then Init
 * runs, then RegisterVar is called 93 times with values from Text.StringTable accessors and once
 * more with VarKey.COINS. The class keeps no state of its own, and every step goes through
 * Singleton<SaveDataManager>.Instance. StatisticsSetup also hands BB, Ba, BA and az to
 * StatisticsManager, so when both actions run, those values are registered in both managers.
 */
using UnityEngine;

namespace App.Menus
{
    /// <summary>
    /// Action with no fields. Each call to Execute replaces saveData with a new object before
    /// registering anything, so this code does not carry the old object's contents into the new
    /// one.
    /// </summary>
    public class SaveDataRegistration : global::Tooling.ActionBase
    {
        /// <summary>
        /// Passes null for both base-constructor arguments, and nothing in this class sets them
        /// later.
        /// </summary>
        public SaveDataRegistration() : base(null, null) { }
        /// <summary>
        /// Runs three phases in a fixed order: replace saveData, call Init, register variables.
        /// </summary>
        public override void Execute()
        {
            // The new SaveData must be assigned before Init runs. Init is reached through the same
            // manager, so swapping these two lines would run Init while the previous object is
            // still assigned.
            Singleton<SaveDataManager>.Instance.saveData = new global::Services.SaveData();
            // Init sits after saveData is replaced and before any RegisterVar call, so every
            // registration below happens on a manager that has already gone through Init with this
            // SaveData.
            Singleton<SaveDataManager>.Instance.Init();
            // Each line reads a value from a StringTable accessor when it runs and passes it
            // straight to RegisterVar. No accessor repeats among the 93 calls, so adding a
            // variable means adding one more such line with an accessor not already in the list.
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jH());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jh());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.et());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Bf());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jI());
            // BB, Ba, BA and az in this run also appear in StatisticsSetup as RegisterCountDataVar
            // entries on GameEvent.POWERUP_USED. Editing or removing one of them here does not
            // affect the matching StatisticsSetup line.
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.BB());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Ba());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.BA());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.az());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.ji());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.ee());
            // From jJ onward the calls mostly pair an upper-case accessor with the lower-case
            // accessor of the same two letters (jK, jk, jL, jl and so on). BD, BE and BC break the
            // first pair, between jJ and jj. Keeping new entries in that pattern makes a missing
            // or doubled accessor easier to spot.
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jJ());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.BD());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.BE());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.BC());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jj());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jK());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jk());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jL());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jl());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jM());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jm());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jN());
            // DC and Db sit between jN and jn, breaking that pair the same way BD, BE and BC break
            // the jJ, jj pair.
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.DC());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Db());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jn());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jO());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jo());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jP());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jp());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jQ());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jq());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jR());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jr());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jS());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.js());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jT());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jt());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jU());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.ju());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jV());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jv());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jW());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jw());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jX());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jx());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jY());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jy());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jZ());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.jz());
            // The K-prefixed run starts here and keeps the upper/lower pairing from KA, Ka through
            // KU, Ku, ending with a lone KV.
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KA());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Ka());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KB());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kb());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KC());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kc());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KD());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kd());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KE());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Ke());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KF());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kf());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KG());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kg());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KH());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kh());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KI());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Ki());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KJ());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kj());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KK());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kk());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KL());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kl());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KM());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Km());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KN());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kn());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KO());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Ko());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KP());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kp());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KQ());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kq());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KR());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kr());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KS());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Ks());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KT());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Kt());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KU());
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.Ku());
            // This is the last accessor-based registration. The COINS key that follows is the only
            // argument in this method not taken from StringTable.
            Singleton<SaveDataManager>.Instance.RegisterVar(global::Text.StringTable.KV());
            // The one coin variable, which none of the names above meets.
            Singleton<SaveDataManager>.Instance.RegisterVar(VarKey.COINS);
        }
    }
}
