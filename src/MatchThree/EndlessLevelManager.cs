/*
 * Grows the endless level list on demand: when a requested index reaches the end, each category in
 * EndlessCategoryGroup adds clones of its first half of levels, run through
 * ListExtensionScript.Shuffle, with time limits scaled down by a factor that shrinks with each
 * batch.
 */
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
        int batches;

        public LevelBase GetDescriptor(int levelId)
        {
            if (levelId >= Levels.Count)
            {
                // Each batch cuts time by a further 20%: the third batch gets factor 0.6; from the
                // sixth the factor is zero or negative.
                AddLevels(1 - batches++ * 0.2f);
            }


            return Levels[levelId];
        }

        private void AddLevels(float timeLimitFactor)
        {
            foreach (var category in EndlessCategoryGroup.Categories)
            {
                // Floor of half the count: a category with 5 levels contributes only its first 2.
                var levelTake = category.Levels.Take(Mathf.FloorToInt(category.Levels.Count/2f)).ToList();
                ListExtensionScript.Shuffle(levelTake);
                var shuffleLevels = new List<LevelBase>();
                foreach (var level in levelTake)
                {
                    var newLevel = level.CloneAndRotate();
                    // The clone's limit is scaled and rounded: 90 seconds at factor 0.8 becomes
                    // 72.
                    newLevel.TimeLimit = Mathf.RoundToInt(newLevel.TimeLimit*timeLimitFactor);
                    shuffleLevels.Add(newLevel);
                }
               

                Levels.AddRange(shuffleLevels);
            }
        }
    }
}
