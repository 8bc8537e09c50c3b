/*
 * Fills the level-select root's view model tree from the standard level system's category groups.
 * InitCategories hides every existing category view model, then walks the groups and categories by
 * index. At each position it reuses the view model already there or creates one through the
 * injected group and category controllers. It then re-enables and refreshes each view model that
 * has a real descriptor. View models beyond the current counts stay in place but inactive, so the
 * tree can be rebuilt repeatedly without removing anything.
 */
using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;

namespace MatchThree
{
    public class LevelSelectRootController : LevelSelectRootControllerBase
    {
        [Inject]
        public CategoryGroupController CategoryGroupController;
        [Inject]
        public CategoryController CategoryController;
        
        public LevelSelectRootController()
        {
        }
        
        [Inject]
        public LevelManagerService LevelManagerService { get; set; }
        public override void InitializeLevelSelectRoot(LevelSelectRootViewModel viewModel)
        {
            base.InitializeLevelSelectRoot(viewModel);
        }
        public override void InitCategories(LevelSelectRootViewModel viewModel)
        {
            base.InitCategories(viewModel);
            var groups = LevelManagerService.StandardLevelSystem.CategoryGroups;
            // Hiding everything first means only categories present in this pass end up Active.
            foreach (var categoryGroup in viewModel.CategoryGroups)
            {
                foreach (var categoryViewModel in categoryGroup.Categories)
                {
                    categoryViewModel.Active = false;
                }
            }
            
            for (int i = 0; i < groups.Count; i++)
            {
                // Indices are visited in order from 0, so the requested index never exceeds the
                // count and a view model is always returned.
                var categoryGroupViewModel = GetCategoryGroup(viewModel, i);
                categoryGroupViewModel.GroupId = i;
                for (int j = 0; j < groups[i].Categories.Count; j++)
                {
                    // A null entry keeps its (hidden) view model, so later categories keep their indices.
                    var category = GetCategory(categoryGroupViewModel, j);
                    if (LevelManagerService.StandardLevelSystem.CategoryGroups[i].Categories[j] == null) {
                        Debug.LogError("Error : Category " + LevelManagerService.StandardLevelSystem.CategoryGroups[i].Name + "-" + j + " is null, please check in kernel scene");
                        continue;
                    }
                    category.GroupId = i;
                    category.Id = j;
                    category.Active = true;
                    // Every category is marked unlocked here, whatever its UnlockCondition says.
                    category.IsUnlocked = true;
                    category.Descriptor = LevelManagerService.StandardLevelSystem.CategoryGroups[i].Categories[j];
                }
            }
        }

        CategoryGroupViewModel GetCategoryGroup(LevelSelectRootViewModel viewModel, int index)
        {
            // Example: with 2 group view models, index 0 or 1 returns the existing one, index 2
            // appends a new one, and index 3 logs and returns null.
            if (index < viewModel.CategoryGroups.Count)
            {
                return viewModel.CategoryGroups[index];
            }
            if (index == viewModel.CategoryGroups.Count)
            {
                var item = CategoryGroupController.CreateCategoryGroup();
                viewModel.CategoryGroups.Add(item);
                return item;
            }
            Debug.Log("Index out of array");
            return null;
        }


        CategoryViewModel GetCategory(CategoryGroupViewModel categoryGroup, int index)
        {
            if (index < categoryGroup.Categories.Count)
            {
                return categoryGroup.Categories[index];
            }
            if (index == categoryGroup.Categories.Count)
            {
                var item = CategoryController.CreateCategory();
                categoryGroup.Categories.Add(item);
                return item;
            }
            Debug.Log("Index out of array");
            return null;
        }
    }
}
