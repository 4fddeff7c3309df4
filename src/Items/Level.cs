/*
 * One level of a world: an id, the number of power points it spans (levelValue), a coin reward and
 * optional effects. DoLevelUp applies each effect, credits the coins to both the spendable and
 * lifetime counters, then logs and posts the change.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Items
{
    public class Level : Social.BaseEntry
    {
        private int _levelValue;
        private int _coinsReward;
        private List<Social.LevelEffect> _effects;
        /// <summary>
        /// Sum of levelValue for all earlier levels in the same world, set by the World
        /// constructor; the first level gets 0.
        /// </summary>
        public int startValue = 0;

        public Level(string id, int levelValue, int coinsReward, List<Social.LevelEffect> effects = null)
            : base(id)
        {
            _levelValue = levelValue;
            _effects = effects;
            _coinsReward = coinsReward;
        }

        public int levelValue
        {
            get { return _levelValue; }
        }

        public int coinsReward
        {
            get { return _coinsReward; }
        }

        public List<Social.LevelEffect> effects
        {
            get { return _effects; }
        }

        public void DoLevelUp()
        {
            if (_effects != null)
            {
                for (int i = 0; i < _effects.Count; i++)
                {
                    _effects[i].SetToTarget();
                }
            }

            VarManager.Instance.AddToVar(VarKey.COINS, coinsReward);
            VarManager.Instance.AddToVar(VarKey.TOTAL_COINS, coinsReward);

            // The logged total is read after the credit above, so it includes this reward.
            LogUtil.Instance.SaveGoldChangeInfo("LevelUp", coinsReward, VarManager.Instance.GetVar<int>(VarKey.TOTAL_COINS));
            HttpBusiness.Instance.PostGoldChangeInfo();

        }

        public string GetName()
        {
            return LanguageManager.Instance.GetById(id);
        }
    }
}
