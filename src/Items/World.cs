/*
 * Describes one world: its house name, ordered levels, gameplay tuning values and optional unlock
 * targets. The constructor gives each level its cumulative start value and registers three saved
 * variables keyed by the world id: the level reached, accumulated power points, and whether the
 * unlock was shown. The level reached is an index into _levels, read by currentLevel,
 * previousLevel and finalLevelCompleted. DoLevelUp applies the current level's reward and advances
 * that index.
 */
using System.Collections.Generic;
using UnityEngine;
using Tasks;

namespace Items
{
    public class World : Social.ProgressItem
    {
        private string _houseName;

        private List<Level> _levels;

        private float _dropSpeed;
        private float _windForce;

        private int _enemyStartHeight;
        private int _enemyHeightIncreaseMin;
        private int _enemyHeightIncreaseMax;
        private int _enemyBaseLevel;
        /// <summary>
        /// Sum of every level's levelValue, which is the number of power points that spans the
        /// whole world.
        /// </summary>
        private int _totalLevelValue;

        public World
        (string id,
            string houseName,
            List<Level> levels,
            Social.Condition[] targets = null,
            float dropSpeed = 1.5f,
            float windForce = 1.5f,
            int enemyStartHeight = 19,
            int enemyHeightIncreaseMin = 6,
            int enemyHeightIncreaseMax = 9,
            int enemyBaseLevel = 0)
            : base(id, true)
        {
            _houseName = houseName;
            _levels = levels;
            _dropSpeed = dropSpeed;
            _windForce = windForce;
            _enemyStartHeight = enemyStartHeight;
            _enemyHeightIncreaseMin = enemyHeightIncreaseMin;
            _enemyHeightIncreaseMax = enemyHeightIncreaseMax;
            _enemyBaseLevel = enemyBaseLevel;

            // Example: levels worth 10, 20 and 30 get startValue 0, 10 and 30, and the total
            // becomes 60. A level is finished when power points reach its startValue plus
            // levelValue.
            if (_levels != null)
            {
                foreach (Level level in _levels)
                {
                    level.startValue = _totalLevelValue;
                    _totalLevelValue += level.levelValue;
                }
            }

            // The variable named by the bare id holds the current level index, starts at 0 and is
            // registered for saving.
            VarManager.Instance.RegisterVar(new Social.VarEntry<int>(id, 0));
            SaveDataManager.Instance.RegisterVar(id);
            SaveDataManager.Instance.RegisterSaveEvent(id);
            VarManager.Instance.RegisterVar(new Social.VarEntry<int>(id + WorldDataKeys.POWER_POINT, 0));
            SaveDataManager.Instance.RegisterVar(id + WorldDataKeys.POWER_POINT);
            SaveDataManager.Instance.RegisterSaveEvent(id + WorldDataKeys.POWER_POINT);

            // A world with no targets starts with its unlock marked as shown, so it is never
            // reported as newly unlocked. Any target makes the flag start false.
            bool needCompleted = false;
            if (targets != null)
            {
                foreach (Social.Condition target in targets)
                {
                    AddTarget(target);
                    needCompleted = true;
                }
            }

            VarManager.Instance.RegisterVar(new Social.VarEntry<bool>(id + WorldDataKeys.SHOWN, !needCompleted));
            SaveDataManager.Instance.RegisterVar(id + WorldDataKeys.SHOWN);
            SaveDataManager.Instance.RegisterSaveEvent(id + WorldDataKeys.SHOWN);
        }

        #region GETTER/SETTER

        public string houseName
        {
            get { return _houseName; }
        }

        public float dropSpeed
        {
            get { return _dropSpeed; }
        }

        public float windForce
        {
            get { return _windForce; }
        }

        public int enemyStartHeight
        {
            get { return _enemyStartHeight; }
        }

        public int enemyHeightIncreaseMin
        {
            get { return _enemyHeightIncreaseMin; }
        }

        public int enemyHeightIncreaseMax
        {
            get { return _enemyHeightIncreaseMax; }
        }

        public int enemyBaseLevel
        {
            get { return _enemyBaseLevel; }
        }

        public int totalLevelValue
        {
            get { return _totalLevelValue; }
        }

        public int levelCount
        {
            get
            {
                if (_levels == null)
                {
                    return 0;
                }
                return _levels.Count;
            }
        }

        /// <summary>
        /// True once the level index reaches the level count, for example 3 of 3. A world with no
        /// levels counts as completed from the start.
        /// </summary>
        public bool finalLevelCompleted
        {
            get
            {
                int vLevel = VarManager.Instance.GetVar<int>(id);
                return vLevel >= levelCount;
            }
        }

        public bool unlocked
        {
            get
            {
                return isCompleted;
            }
        }

        public bool unlockShown
        {
            get
            {
                return VarManager.Instance.GetVar<bool>(id + WorldDataKeys.SHOWN);
            }
            // Setting always dispatches WORLD_UNLOCK_SHOWN with this world as data, even when the
            // value does not change.
            set
            {
                VarManager.Instance.SetVar(id + WorldDataKeys.SHOWN, value);
                EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.WORLD_UNLOCK_SHOWN, this));
            }
        }

        #endregion

        /// <summary>
        /// Returns null rather than throwing for any index outside the list, including -1 and the
        /// index after the last level.
        /// </summary>
        private Level _GetLevelData(int index)
        {
            if (_levels != null && index >= 0 && index < _levels.Count)
            {
                return _levels[index];
            }

            return null;
        }

        public string GetName()
        {
            return LanguageManager.Instance.GetById(id);
        }

        /// <summary>
        /// The level most recently completed; null while the index is 0.
        /// </summary>
        public Level previousLevel
        {
            get
            {
                int level = VarManager.Instance.GetVar<int>(id) - 1;
                return _GetLevelData(level);
            }
        }

        /// <summary>
        /// Null once every level is complete, because the index then equals the count.
        /// </summary>
        public Level currentLevel
        {
            get
            {
                int level = VarManager.Instance.GetVar<int>(id);
                return _GetLevelData(level);
            }
        }

        /// <summary>
        /// Dispatches WORLD_LEVEL_COMPLETED, then applies the current level's reward and increments
        /// the index. currentLevel must not be null, so this is only valid before the final level
        /// is completed.
        /// </summary>
        public void DoLevelUp()
        {
            EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.WORLD_LEVEL_COMPLETED, null));

            Level level = currentLevel;
            level.DoLevelUp();

            VarManager.Instance.AddToVar(id, 1);
            // Level number and coin balance are read after the increment and the reward.
            NELogger.Log("World " + id + " level " + VarManager.Instance.GetVar<int>(id) + ": +" + level.coinsReward + " coins, " + VarManager.Instance.GetVar<int>(VarKey.COINS));
        }
    }
}
