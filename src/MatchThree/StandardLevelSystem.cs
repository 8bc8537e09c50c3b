/*
 * Level system for standard mode, where a level is addressed by group, category and level index
 * within CategoryGroups. SetCurrentLevel by ids checks all three indexes against list counts
 * before building CurrentLevel, and OnCurrentLevelChanged caches the neighbouring levels of the
 * same category as NextLevel and PreviousLevel, which SetCurrentLevel by direction then moves to.
 */
using System.Collections.Generic;
using UnityEngine;


namespace MatchThree
{
    public class StandardLevelSystem : LevelSystemBase
    {
        public StandardLevelSystem(List<CategoryGroup> categoryGroups) : base(categoryGroups)
        {
        }

        public CategoryBase GetCategoryDescirptor(int groupId,int categoryId)
        {
            // Compares the ids with the list counts; on a miss it logs an error and returns null,
            // so callers must handle null.
            if (CategoryGroups != null && CategoryGroups.Count > groupId && CategoryGroups[groupId].Categories.Count > categoryId)
            {
                return CategoryGroups[groupId].Categories[categoryId];
            }
            Debug.LogError("Not found descriptor");
            return null;
        }

        public override void Init()
        {
            if (CategoryGroups == null)
            {
                Debug.Log("Missing CategoryGroups");
                return;
            }
        }

        public override void OnCurrentLevelChanged(uFrameLevel currentLevel)
        {
            var category = CategoryGroups.GetCategoryDescriptor(currentLevel.GroupId, currentLevel.CategoryId);
            // Neighbours stay inside one category: with 3 levels and LevelId 2, NextLevel is null
            // and PreviousLevel points at LevelId 1; at LevelId 0 PreviousLevel is null.
            NextLevel = (currentLevel.LevelId + 1) >= category.Levels.Count ? null : new uFrameLevel
            {
                GroupId = currentLevel.GroupId,
                CategoryId = currentLevel.CategoryId,
                LevelId = currentLevel.LevelId + 1,
                Descriptor = category.Levels[currentLevel.LevelId + 1]
            };

            PreviousLevel = currentLevel.LevelId <= 0 ? null : new uFrameLevel
            {
                GroupId = currentLevel.GroupId,
                CategoryId = currentLevel.CategoryId,
                LevelId = currentLevel.LevelId - 1,
                Descriptor = category.Levels[currentLevel.LevelId - 1]
            };
        }


        public override bool SetCurrentLevel(int groupId, int categoryId, int levelId)
        {
            // If any index is out of range it returns false and leaves CurrentLevel unchanged.
            if (CategoryGroups.Count > groupId && CategoryGroups[groupId].Categories.Count > categoryId && CategoryGroups[groupId].Categories[categoryId].Levels.Count > levelId)
            {
                CurrentLevel = new uFrameLevel
                {
                    GroupId = groupId,
                    CategoryId = categoryId,
                    LevelId = levelId,
                    Descriptor = CategoryGroups.GetCategoryDescriptor(groupId, categoryId).Levels[levelId]
                };
                return true;
            }
            else
                return false;
        }

        public override bool SetCurrentLevel(LevelDirection levelDirection)
        {
            if (levelDirection == LevelDirection.Next && NextLevel != null)
            {
                CurrentLevel = NextLevel;
                return true;
            }
            if (levelDirection == LevelDirection.Previous && PreviousLevel != null)
            {
                CurrentLevel = PreviousLevel;
                return true;
            }
            // None succeeds only if a current level already exists; a direction with no cached
            // neighbour returns false without changing anything.
            if (levelDirection == LevelDirection.None && CurrentLevel != null)
            {
                return true;
            }
            return false;
        }
    }
}
