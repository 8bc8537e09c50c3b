/*
 * Abstract holder of the category groups and of the current, previous and next levels, each backed
 * by an observable property. Subclasses decide how levels are chosen and how to react when the
 * current one changes.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;

namespace MatchThree
{
    public abstract class LevelSystemBase
    {
        public List<CategoryGroup> CategoryGroups;
        public abstract void Init();
        public abstract void OnCurrentLevelChanged(uFrameLevel uFrameLevel);
        public abstract bool SetCurrentLevel(int groupId, int categoryId, int levelId);
        public abstract bool SetCurrentLevel(LevelDirection levelDirection);
        public uFrameLevel CurrentLevel { 
            get { return CurrentLevelProperty.Value; } 
            set { CurrentLevelProperty.Value = value; } 
        }
        public uFrameLevel PreviousLevel { 
            get { return PreviousLevelProperty.Value; } 
            set { PreviousLevelProperty.Value = value; } 
        }
        public uFrameLevel NextLevel { 
            get { return NextLevelProperty.Value; } 
            set { NextLevelProperty.Value = value; } 
        }
        public P<uFrameLevel> CurrentLevelProperty = new P<uFrameLevel>();
        public P<uFrameLevel> PreviousLevelProperty = new P<uFrameLevel>();
        public P<uFrameLevel> NextLevelProperty = new P<uFrameLevel>();
        public LevelSystemBase(List<CategoryGroup> categoryGroups)
        {
            // A null argument leaves CategoryGroups null, which is what EndlessLevelSystem.Init
            // checks for.
            if (categoryGroups != null)
            {
                CategoryGroups = categoryGroups;
            }
            // Field initializers run before this body, so CurrentLevelProperty already exists
            // here. The subscription sends each change of CurrentLevel to the subclass's
            // OnCurrentLevelChanged.
            CurrentLevelProperty.Subscribe(OnCurrentLevelChanged);
            
        }
    }
}
