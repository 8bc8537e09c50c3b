/*
 * Level system for endless play that only holds the category groups it is given. Init just logs
 * when they are missing, level changes are ignored, and both SetCurrentLevel overloads return
 * false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class EndlessLevelSystem : LevelSystemBase
    {
        public EndlessLevelSystem(List<CategoryGroup> categoryGroups) : base(categoryGroups)
        {
        }

        public override void Init()
        {
            if (CategoryGroups == null)
            {
                Debug.Log("Missing CategoryGroup");
            }
        }

        public override void OnCurrentLevelChanged(uFrameLevel uFrameLevel)
        {
        }

        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            return false;
        }

        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            return false;
        }
    }

}
