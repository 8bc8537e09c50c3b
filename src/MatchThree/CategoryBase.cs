/*
 * Abstract scene component describing one level category: its display name and description, how
 * the category and the levels inside it unlock, a star threshold, and a level list that subclasses
 * fill through AddLevel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public enum CategoryUnlockCondition
    {
        Default,
        UnlockByStarCount
    }

    public enum LevelInCategoryUnlockCondition
    {
        Default,
        UnlockBySequence
    }

    [System.Serializable]
    public abstract class CategoryBase : MonoBehaviour
    {
        public string CategoryName;
        public string CategoryDescription;
        public CategoryUnlockCondition UnlockCondition;
        public LevelInCategoryUnlockCondition LevelUnlockCondition;
        public int nStarCondition = 0;

        public virtual List<LevelBase> Levels { get; set; }

        public abstract void AddLevel(LevelBase level);
    }

}
