/*
 * Category that stores dot-connect levels in a typed list and exposes them as LevelBase.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class DotConnectCategory: CategoryBase
    {
        public List<DotConnectLevel> DotConnectLevels = new List<DotConnectLevel>();

        public override List<LevelBase> Levels
        {
            get
            {
                // A new list is built on each read, so adding to the returned list leaves the
                // category unchanged.
                var result = new List<LevelBase>();
                foreach (var level in DotConnectLevels)
                {
                    result.Add(level);
                }
                return result;
            }
        }

        public override void AddLevel(LevelBase level)
        {
            // A level that is not a DotConnectLevel is stored as null.
            DotConnectLevels.Add(level as DotConnectLevel);
        }
    }
}
