/*
 * Drives the shared booted kernel scene through KernelTest's Click, Wait and builder helpers to
 * check screen changes, level choice from play buttons, endless play and popups. Every test here
 * uses the same scene and the same service state. For that reason each test first clicks to a
 * known screen or level system, such as HomeButton or PlayCategoryButton, instead of relying on
 * where earlier tests left it. The screen is read from MainMenuRoot's CurrentScreenType. Screen
 * requests are captured as RequestMainMenuScreenCommand events through Published, and only from
 * the moment Published is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    /// <summary>Starting play, next level, endless play, screen changes and popups.</summary>
    public class NavigationTests : KernelTest
    {
        public NavigationTests(KernelFixture fixture) : base(fixture) { }

        static Type Screen => Menu.CurrentScreenType;

        [Fact]
        public void PlayCategoryButtonSetsTheLevelAndShowsPlay()
        {
            // Endless and then Home leave a non-standard system current, so the test shows that
            // PlayCategoryButton switches back to StandardLevelSystem.
            Click("EndlessButton");
            Click("HomeButton");
            Click("PlayCategoryButton");

            var level = Levels.StandardLevelSystem.CurrentLevel;
            Assert.Same(Levels.StandardLevelSystem, Levels.CurrentLevelSystem);
            Assert.Equal((0, 0, 0), (level.GroupId, level.CategoryId, level.LevelId));
            // The descriptor is the stored level of group 0's first category, not a copy.
            Assert.Same(Levels.StandardCategoryGroups[0].Categories[0].Levels[0], level.Descriptor);
            Assert.Equal(typeof(PlayScreenViewModel), Screen);

            // A play button set to Time mode, with no ids set, selects group 1's first level
            // instead, so the play mode decides the group.
            Click(MakeButton<uFramePlayCategory>("PlayTime", p => p.PlayMode = GamePlayMode.Time));
            Assert.Same(Levels.StandardCategoryGroups[1].Categories[0].Levels[0], Levels.StandardLevelSystem.CurrentLevel.Descriptor);
        }

        [Fact]
        public void ABadCategoryIdChangesNothing()
        {
            // These clicks put the standard system and the Menu screen in place before the bad
            // click.
            Click("PlayCategoryButton");
            Click("HomeButton");
            var before = Levels.StandardLevelSystem.CurrentLevel;
            var requests = Published<RequestMainMenuScreenCommand>();
            // Category 5 does not exist. The click must leave the level unchanged, publish no
            // screen request and stay on Menu.
            var play = MakeButton<uFramePlayCategory>("Play", p => { p.CategoryId = 5; p.PlayMode = GamePlayMode.Time; });

            Click(play);

            Assert.Same(before, Levels.StandardLevelSystem.CurrentLevel);
            Assert.Empty(requests);
            Assert.Equal(typeof(MenuScreenViewModel), Screen);
        }

        [Fact]
        public void NextButtonPlaysOnAndTheWinScreenOffersCategoriesAtTheLastLevel()
        {
            Click("PlayCategoryButton");
            Button next = null;
            GameObject winNext = null, winCategory = null;
            // The setup runs before the view wakes, so the bind component and its buttons are
            // there when the view binds. At level 0, WinNext is shown and WinCategory is hidden.
            BoundView<TriangleBlockPuzzleRootView>(view =>
            {
                var ui = view.gameObject.AddComponent<GameRootBaseBindUIComponent>();
                ui.NextButtons.Add(next = Make("Next", view.gameObject).AddComponent<Button>());
                ui.Win_NextButton = winNext = Make("WinNext", view.gameObject);
                ui.Win_CategoryButton = winCategory = Make("WinCategory", view.gameObject);
            });
            Assert.True(winNext.activeSelf);
            Assert.False(winCategory.activeSelf);
            var requests = Published<RequestMainMenuScreenCommand>();

            // The first Next moves to level 1 and asks once for the Play screen. The win screen
            // then shows the category button instead of next.
            Click(next);
            Assert.Equal(1, Levels.StandardLevelSystem.CurrentLevel.LevelId);
            Assert.Equal(typeof(PlayScreenViewModel), Assert.Single(requests).ScreenType);
            Assert.False(winNext.activeSelf);
            Assert.True(winCategory.activeSelf);

            // At the last level, Next neither moves the level nor publishes another request.
            Click(next);
            Assert.Equal(1, Levels.StandardLevelSystem.CurrentLevel.LevelId);
            Assert.Single(requests);
        }

        [Fact]
        public void EndlessButtonStartsEndlessPlayAtLevelZero()
        {
            // Clicking PlayCategoryButton first makes the Endless click a switch away from
            // standard play.
            Click("PlayCategoryButton");
            Click("EndlessButton");

            var endless = Levels.EndlessLevelSystem;
            Assert.Same(endless, Levels.CurrentLevelSystem);
            Assert.Equal(0, endless.CurrentLevel.LevelId);
            var level = Assert.IsType<DotConnectLevel>(endless.CurrentLevel.Descriptor);
            // The endless level is a copy. It is not any of these source instances, but its first
            // path equals one of theirs.
            var firstHalf = Levels.EndlessCategoryGroups[0].Categories.Select(c => (DotConnectLevel)c.Levels[0]).ToList();
            Assert.DoesNotContain(level, firstHalf);
            Assert.Contains(firstHalf, source => source.Paths[0].Points.SequenceEqual(level.Paths[0].Points));
            Assert.Equal(60, level.TimeLimit);
            Assert.Equal(typeof(PlayScreenViewModel), Screen);
        }

        [Fact]
        public void EndlessBatchesTakeHalfOfEachCategoryWithShorterTimes()
        {
            // There are two categories, with 4 and 1 levels. Each level's nCols is its index + 1,
            // so a copy shows where it came from. All start with TimeLimit 100.
            var group = Make("Group").AddComponent<CategoryGroup>();
            foreach (var count in new[] { 4, 1 })
            {
                var category = Make("Category").AddComponent<DotConnectCategory>();
                for (int i = 0; i < count; i++) category.AddLevel(new DotConnectLevel { nCols = i + 1, TimeLimit = 100 });
                group.Categories.Add(category);
            }
            var sources = group.Categories.SelectMany(c => c.Levels).ToList();
            // Levels starts empty, so each GetDescriptor call must add to it.
            var manager = new EndlessLevelManager { EndlessCategoryGroup = group, Levels = new List<LevelBase>() };

            // Each call adds a batch of two levels, so the count becomes first + 2. Every batch
            // holds nCols 1 and 2. The time drops 20 per batch: 100, 80, 60.
            foreach (var (first, time) in new[] { (0, 100), (2, 80), (4, 60) })
            {
                manager.GetDescriptor(first);
                Assert.Equal(first + 2, manager.Levels.Count);
                var batch = manager.Levels.Skip(first).Cast<DotConnectLevel>().ToList();
                Assert.Equal(new[] { 1, 2 }, batch.Select(l => l.nCols).OrderBy(n => n));
                Assert.All(batch, l => Assert.Equal(time, l.TimeLimit));
                Assert.All(batch, l => Assert.DoesNotContain(l, sources));
            }
            // The shorter times apply only to the copies, and every source keeps 100.
            Assert.All(sources, l => Assert.Equal(100, l.TimeLimit));
        }

        [Fact]
        public void ScreenButtonsChangeTheScreenAndBackReturns()
        {
            var category = MakeButton<SceneChangeButton>("Category", b => b.ToScreen = SubScreenState.Category);
            var setting = MakeButton<SceneChangeButton>("Setting", b => b.ToScreen = SubScreenState.Setting);

            Click("HomeButton");
            Assert.Equal(typeof(MenuScreenViewModel), Screen);
            // Category and then Setting push two screens. Each Back then returns one step, in
            // reverse order.
            Click(category);
            Assert.Equal(typeof(CategorySelectScreenViewModel), Screen);
            Click(setting);
            Assert.Equal(typeof(SettingScreenViewModel), Screen);
            Click("BackButton");
            Assert.Equal(typeof(CategorySelectScreenViewModel), Screen);
            Click("BackButton");
            Assert.Equal(typeof(MenuScreenViewModel), Screen);
        }

        [Theory]
        [InlineData(SubScreenState.Play, typeof(PlayScreenViewModel))]
        [InlineData(SubScreenState.Instruction, typeof(InstructionScreenViewModel))]
        [InlineData(SubScreenState.LeaderBoard, typeof(LeaderBoardScreenViewModel))]
        public void EachScreenStateRequestsItsScreen(SubScreenState state, Type screen)
        {
            Click("HomeButton");
            // The button is named after the state, so each row makes its own object.
            Click(MakeButton<SceneChangeButton>(state.ToString(), b => b.ToScreen = state));
            Assert.Equal(screen, Screen);
        }

        [Fact]
        public void LevelButtonGoesHomeOutsideStandardPlay()
        {
            var level = MakeButton<SceneChangeButton>("Level", b => b.ToScreen = SubScreenState.Level);
            // Under standard play the Level button opens level select. Under endless play it goes
            // back to Menu.
            Click("PlayCategoryButton");
            Click(level);
            Assert.Equal(typeof(LevelSelectScreenViewModel), Screen);

            Click("EndlessButton");
            Click(level);
            Assert.Equal(typeof(MenuScreenViewModel), Screen);
        }

        [Fact]
        public void BackWithNoHistoryKeepsTheScreen()
        {
            Click("HomeButton");
            // The 500 Back commands are enough to empty whatever screen history earlier tests left
            // in the shared scene. The BackButton then has nothing to return to.
            for (int i = 0; i < 500; i++) uFrame.Kernel.uFrameKernel.EventAggregator.Publish(new BackScreenCommand());
            var screen = Screen;

            Click("BackButton");

            Assert.Equal(screen, Screen);
        }

        [Fact]
        public void PopupButtonShowsItsPopupAfterTheDelay()
        {
            var popup = Scene.Find("PausePopup");
            // The popup starts hidden so that showing it can be seen. The finally block hides it
            // again for the other tests.
            popup.SetActive(false);
            try
            {
                // The popup stays hidden right after the click and appears only after one frame.
                Scene.Find("PopupButton").GetComponent<ShowPopupButton>().OnPointerClick(new PointerEventData());
                Assert.False(popup.activeSelf);
                Engine.RunFrame();
                Assert.True(popup.activeSelf);
            }
            finally
            {
                popup.SetActive(false);
            }
        }

        [Fact]
        public void ShowPopupWaitsItsDelayThenAnimatesInThroughAnAnimGroup()
        {
            // The Win slot is given a test popup with a 0.5 s Anim and an AnimGroup, and the
            // original is put back in finally.
            var popups = PopupManager.Instance.Popups;
            var old = popups[(int)PopupEnum.Win];
            var popup = Make("AnimatedPopup", active: false);
            var anim = Anim(popup, 0.5f);
            popup.AddComponent<AnimGroup>();
            popups[(int)PopupEnum.Win] = popup;
            try
            {
                int done = 0;
                // With a 0.3 s delay, the popup is still hidden at 0.2 s. At 0.4 s it is shown,
                // animating, and has not completed. By 1.0 s, which is past 0.3 + 0.5 = 0.8 s, the
                // stream has sent exactly once.
                PopupManager.Instance.ShowPopup(PopupEnum.Win, 0.3f).Subscribe(_ => done++);
                Wait(0.2f);
                Assert.False(popup.activeSelf);
                Wait(0.2f);
                Assert.True(popup.activeSelf);
                Assert.True(anim.IsAnimating());
                Assert.Equal(0, done);
                Wait(0.6f);
                Assert.Equal(1, done);
            }
            finally
            {
                popups[(int)PopupEnum.Win] = old;
            }
        }
    }
}
