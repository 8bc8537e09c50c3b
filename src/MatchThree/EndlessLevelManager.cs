using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchThree
{
    public class EndlessLevelManager
    {
        public CategoryGroup EndlessCategoryGroup;
        public List<LevelBase> Levels;

        /// <summary>
        /// Grows the list on demand, but only by one batch, so a levelId more than one batch past
        /// the end still throws.
        /// </summary>
        public LevelBase GetDescriptor(int levelId)
        {
            if (levelId >= Levels.Count)
            {
                // Each batch cuts time by a further 20%, e.g. with 10 levels, id 20 gives
                // multiplier 2 and factor 0.6; from multiplier 5 the factor is zero or negative.
                var prevMul = Levels.Count <= 0 ? 0 : Mathf.FloorToInt(levelId * 1f / Levels.Count);
                AddLevels(1 - prevMul * 0.2f);
            }


            return Levels[levelId];
        }

        private void AddLevels(float timeReducePerent)
        {
            foreach (var category in EndlessCategoryGroup.Categories)
            {
                // Only the first half of each category, rounded down, is used; a category with one
                // level adds nothing.
                var levelTake = category.Levels.Take(Mathf.FloorToInt(category.Levels.Count/2f)).ToList();
                ListExtensionScript.Shuffle(levelTake);
                var shuffleLevels = new List<LevelBase>();
                foreach (var level in levelTake)
                {
                    // Cloned so the source descriptors keep their original time limits.
                    var newLevel = level.CloneAndRotate();
                    newLevel.TimeLimit = Mathf.RoundToInt(newLevel.TimeLimit*timeReducePerent);
                    shuffleLevels.Add(newLevel);
                }
               

                Levels.AddRange(shuffleLevels);
            }
        }
    }
}
