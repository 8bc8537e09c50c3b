/*
 * Holds the level manager service's shared state: a PlayerDataManager, the injected
 * LevelSelectRoot view model, the standard and endless level systems with their category group
 * lists, and the current level system, current category and total star count. These last three are
 * wrappers whose getters and setters read and write the Value of the matching Property fields, so
 * either form reaches the same value.
 */
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;

namespace MatchThree
{
    public class LevelManagerServiceDeclarace : LevelManagerServiceBase
    {
        public PlayerDataManager PlayerDataManager = new PlayerDataManager();

        public LevelSystemBase CurrentLevelSystem
        {
            get
            {
                return this.CurrentLevelSystemProperty.Value;
            }
            set
            {
                this.CurrentLevelSystemProperty.Value = value;
            }
        }
        public CategoryViewModel CurrentCategory
        {
            get
            {
                return this.CurrentCategoryProperty.Value;
            }
            set
            {
                this.CurrentCategoryProperty.Value = value;
            }
        }
        
        public int TotalStar
        {
            get
            {
                return this.TotalStarProperty.Value;
            }
            set
            {
                this.TotalStarProperty.Value = value;
            }
        }

        

        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot;

        public StandardLevelSystem StandardLevelSystem;
        public EndlessLevelSystem EndlessLevelSystem;

        public List<CategoryGroup> StandardCategoryGroups;

        public List<CategoryGroup> EndlessCategoryGroups;

        

        /// <summary>
        /// Created inline because the wrapper properties above dereference these fields, and
        /// reading or setting them while a field is null would throw.
        /// </summary>
        public P<LevelSystemBase> CurrentLevelSystemProperty = new P<LevelSystemBase>();
        public P<CategoryViewModel> CurrentCategoryProperty = new P<CategoryViewModel>();
   
        public P<int> TotalStarProperty = new P<int>();
        public string CurrentCategoryName => "Not Implement yet";
    }
}
