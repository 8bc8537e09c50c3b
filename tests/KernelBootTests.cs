/*
 * Checks state left by the shared kernel fixture after boot, covering the level system, the
 * services, the view model managers named by string and the controllers resolved by type. Then it
 * drives LevelSelect.ExecuteInitCategories against edited category data. These tests change the
 * fixture's shared level data, so each restores it in a finally block and runs the init again.
 * Otherwise later tests would see the extra groups or categories.
 */
using System.Linq;
using MatchThree;
using uFrame.MVVM;
using Xunit;

namespace GameTests
{
    /// <summary>The kernel boots, fills the level select, and selections publish their commands.</summary>
    public class KernelBootTests : KernelTest
    {
        public KernelBootTests(KernelFixture fixture) : base(fixture) { }

        [Fact]
        public void KernelBootsWithTheLoaderAndServices()
        {
            Assert.True(uFrame.Kernel.uFrameKernel.IsKernelLoaded);
            Assert.Same(Levels.StandardLevelSystem, Fixture.BootLevelSystem);
            Assert.Equal(typeof(MenuScreenViewModel), Fixture.BootScreen);
            Assert.Same(Levels, Container.Resolve<LevelManagerService>());
            Assert.Same(Levels.StandardCategoryGroups, Levels.StandardLevelSystem.CategoryGroups);
            Assert.Same(Levels.EndlessCategoryGroups, Levels.EndlessLevelSystem.CategoryGroups);
            Assert.NotNull(Levels.PlayerDataManager.LevelData);
            Assert.Same(LevelSelect, Levels.LevelSelectRoot);
            Assert.Same(SQLiteManagerService.Instance, Container.Resolve<SQLiteManagerService>());
            Assert.NotNull(Container.Resolve<MySocialService>());
            foreach (var name in new[] { "Category", "CategoryGroup", "LevelSelectRoot", "LevelSlot", "Page", "GameBoardBase",
                         "SkillBase", "MyGoogleMobileAdsTest", "MySocialTest", "TriangleBlockTile", "TriangleBlockItem",
                         "TriangleBlockPuzzleRoot", "TriangleBlockPuzzleBoard", "MainMenuRoot" })
                Assert.NotNull(Container.Resolve<IViewModelManager>(name));
            foreach (var type in new[] { typeof(CategoryController), typeof(CategoryGroupController), typeof(LevelSlotController),
                         typeof(PageController), typeof(GameBoardBaseController), typeof(SkillBaseController),
                         typeof(MyGoogleMobileAdsTestController), typeof(MySocialTestController), typeof(TriangleBlockTileController),
                         typeof(TriangleBlockItemController), typeof(TriangleBlockPuzzleRootController),
                         typeof(TriangleBlockPuzzleBoardController), typeof(MainMenuRootController) })
                Assert.NotNull(Container.Resolve(type));
            Assert.Same(Levels, Container.Resolve<LevelSelectRootController>().LevelManagerService);
        }

        [Fact]
        public void LevelSelectIsFilledFromTheStandardGroupsAtBoot()
        {
            var groups = Levels.StandardCategoryGroups;
            // The fixture records one tuple per standard category: group index, category index,
            // two true flags, then the category itself.
            var expected = groups.SelectMany((g, i) => g.Categories.Select((c, j) => (i, j, true, true, c)));
            Assert.Equal(expected, Fixture.BootCategories);
            // Only the first groups.Count view models are checked, and their GroupIds must run
            // from 0 in order.
            Assert.Equal(Enumerable.Range(0, groups.Count), LevelSelect.CategoryGroups.Take(groups.Count).Select(g => g.GroupId));
        }

        [Fact]
        public void CategoriesLeftOverFromLargerDataAreHidden()
        {
            // Group 1's category list is edited in place, so the change is seen by the level
            // manager itself.
            var data = Levels.StandardCategoryGroups[1].Categories;
            var models = LevelSelect.CategoryGroups[1].Categories;
            var extra = Make("Extra").AddComponent<DotConnectCategory>();
            data.Add(extra);
            try
            {
                LevelSelect.ExecuteInitCategories();
                // The view model at the new category's index must be active and point at it.
                var added = models[data.Count - 1];
                Assert.True(added.Active);
                Assert.Same(extra, added.Descriptor);

                data.Remove(extra);
                LevelSelect.ExecuteInitCategories();
                // Removing the category and re-initialising hides its view model instead of
                // removing it. Every remaining model stays active.
                Assert.False(added.Active);
                Assert.All(models.Take(data.Count), category => Assert.True(category.Active));
            }
            finally
            {
                // Removing a second time does nothing if the category is already gone. The re-init
                // brings the level select back to the standard data.
                data.Remove(extra);
                LevelSelect.ExecuteInitCategories();
            }
        }

        [Fact]
        public void ANullCategoryIsSkippedWithAnError()
        {
            var group = Make("Broken").AddComponent<CategoryGroup>();
            var category = Make("Real").AddComponent<DotConnectCategory>();
            group.Categories.Add(null);
            group.Categories.Add(category);
            // Added after the two standard groups, so its view model group is at index 2.
            Levels.StandardCategoryGroups.Add(group);
            try
            {
                var output = Output(() => LevelSelect.ExecuteInitCategories());
                Assert.Contains("is null", output);
                var models = LevelSelect.CategoryGroups[2].Categories;
                // The real category keeps Id 1, its position in the list, even though the null
                // entry before it was skipped.
                Assert.Contains(models, c => c.Active && c.Id == 1 && c.Descriptor == category);
                Assert.DoesNotContain(models, c => c.Active && c.Descriptor == null);
            }
            finally
            {
                Levels.StandardCategoryGroups.Remove(group);
                // ExecuteInitCategories does not remove extra group view models, so they are
                // trimmed from the end by hand until they match the standard group count.
                while (LevelSelect.CategoryGroups.Count > Levels.StandardCategoryGroups.Count)
                    LevelSelect.CategoryGroups.Remove(LevelSelect.CategoryGroups[LevelSelect.CategoryGroups.Count - 1]);
                LevelSelect.ExecuteInitCategories();
            }
        }

        [Fact]
        public void SelectingACategoryOrALevelSlotPublishesItsCommand()
        {
            var categorySelects = Published<CategorySelectCommand>();
            var levelSelects = Published<LevelSelectCommand>();
            var category = LevelSelect.CategoryGroups[1].Categories[0];
            // A fresh slot is created through the controller rather than taken from the level
            // select.
            var slot = Container.Resolve<LevelSlotController>().CreateLevelSlot();

            category.ExecuteCategorySelect();
            slot.ExecuteLevelSelect();

            Assert.Same(category, Assert.Single(categorySelects).Sender);
            Assert.Same(slot, Assert.Single(levelSelects).Sender);
        }
    }
}
