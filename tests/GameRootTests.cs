/*
 * Drives the game root and board through their bound views and Execute methods, checking each
 * command sent or published, along with the timer values derived from the limit. Commands are
 * checked through SentOnce, which is handed the command property, its owner and the action that
 * should trigger it. When it is used as a value, its Argument is checked for the passed object.
 * TestSave and SkillProbe are minimal subclasses: one is a save object whose identity travels
 * through commands, the other records skill use. The tests work on the kernel's shared GameRoot
 * and scene, so several set every value they check before asserting.
 */
using System.Collections.Generic;
using MatchThree;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    /// <summary>Game root buttons and commands, time limit, board and skill commands, share.</summary>
    public class GameRootTests : KernelTest
    {
        public GameRootTests(KernelFixture fixture) : base(fixture) { }

        /// <summary>
        /// Load, Save and Delete do nothing. The object is only compared by reference after passing
        /// through a command.
        /// </summary>
        sealed class TestSave : GameSaveBase
        {
            public TestSave() : base("test") { }
            public override void Load() { }
            public override void Save(bool includeLevel = false) { }
            public override void Delete() { }
        }

        sealed class SkillProbe : SkillBaseController
        {
            public readonly List<SkillBaseViewModel> Used = new List<SkillBaseViewModel>();

            /// <summary>
            /// The base handler runs first, so the recorded view model has gone through the normal
            /// handling.
            /// </summary>
            public override void GameRoot_SkillUse(SkillBaseViewModel viewModel)
            {
                base.GameRoot_SkillUse(viewModel);
                Used.Add(viewModel);
            }
        }

        /// <summary>
        /// While the view is built, the setup callback adds one button to each button list and a
        /// hint text. Tests can then click index 0 of each list. The root view model is returned
        /// through the out parameter.
        /// </summary>
        GameRootBaseBindUIComponent RootUI(out TriangleBlockPuzzleRootViewModel root)
        {
            GameRootBaseBindUIComponent ui = null;
            var view = BoundView<TriangleBlockPuzzleRootView>(v =>
            {
                ui = v.gameObject.AddComponent<GameRootBaseBindUIComponent>();
                foreach (var list in new[] { ui.PauseButtons, ui.ResumeButtons, ui.ClearButtons, ui.HintButtons, ui.ReplayButtons })
                    list.Add(Make("Button", v.gameObject).AddComponent<Button>());
                ui.Play_TxtHint = Make("Hint", v.gameObject).AddComponent<Text>();
            });
            root = view.TriangleBlockPuzzleRoot;
            return ui;
        }

        [Fact]
        public void GameRootButtonsPauseResumeSendCommandsAndFollowTheHintCount()
        {
            var ui = RootUI(out var root);

            // A hint count of 0 disables the hint button and shows "0". Setting it to 3 re-enables
            // the button and shows "3".
            root.HintCount = 0;
            Assert.False(ui.HintButtons[0].interactable);
            Assert.Equal("0", ui.Play_TxtHint.text);
            root.HintCount = 3;
            Assert.True(ui.HintButtons[0].interactable);
            Assert.Equal("3", ui.Play_TxtHint.text);

            // Pause and Resume are checked through the resulting State. Clear, Hint and Replay are
            // checked as commands sent.
            Click(ui.PauseButtons[0]);
            Assert.Equal(GameState.Pause, root.State);
            Click(ui.ResumeButtons[0]);
            Assert.Equal(GameState.Play, root.State);
            SentOnce(root.GameRoot_Clear, root, () => Click(ui.ClearButtons[0]));
            SentOnce(root.GameRoot_Hint, root, () => Click(ui.HintButtons[0]));
            SentOnce(root.GameRoot_Replay, root, () => Click(ui.ReplayButtons[0]));
        }

        [Fact]
        public void ExecuteMethodsSendTheirCommandsFromTheGameRoot()
        {
            // Uses the scene's own GameRoot object rather than a freshly bound view.
            var ui = Scene.Find("GameRoot").GetComponent<GameRootBaseBindUIComponent>();
            var r = GameRoot;
            SentOnce(r.GameRoot_Replay, r, ui.ExecuteGameRoot_Replay);
            SentOnce(r.GameRoot_Clear, r, ui.ExecuteGameRoot_Clear);
            SentOnce(r.GameRoot_Hint, r, ui.ExecuteGameRoot_Hint);
            SentOnce(r.GameRoot_Pause, r, ui.ExecuteGameRoot_Pause);
            SentOnce(r.GameRoot_Resume, r, ui.ExecuteGameRoot_Resume);
            SentOnce(r.GameRoot_ClearData, r, ui.ExecuteGameRoot_ClearData);
            SentOnce(r.GameRoot_PlayNext, r, ui.ExecuteGameRoot_PlayNext);
            SentOnce(r.GameRoot_PlayPrevious, r, ui.ExecuteGameRoot_PlayPrevious);
            SentOnce(r.GameRoot_Undo, r, ui.ExecuteGameRoot_Undo);
            SentOnce(r.GameRoot_Play, r, ui.ExecuteGameRoot_Play);
            var save = new TestSave();
            Assert.Same(save, SentOnce(r.GameRoot_Start, r, () => ui.ExecuteGameRoot_Start(save)).Argument);
            var group = Levels.EndlessCategoryGroups[0];
            Assert.Same(group, SentOnce(r.GR_PlayACateGroup, r, () => ui.ExecuteGR_PlayACateGroup(group)).Argument);
            var result = new GameResult();
            Assert.Same(result, SentOnce(r.GameRoot_GameEnd, r, () => ui.ExecuteGameRoot_GameEnd(result)).Argument);
            Assert.Equal(7, SentOnce(r.GameRoot_PlayEndless, r, () => ui.ExecuteGameRoot_PlayEndless(7)).Argument);
            Assert.True(SentOnce(r.GameRoot_ContinueSave, r, () => ui.ExecuteGameRoot_ContinueSave(true)).Argument);
            var skill = Container.Resolve<SkillBaseController>().CreateSkillBase();
            Assert.Same(skill, SentOnce(r.GameRoot_UseSkill, r, () => ui.ExecuteGameRoot_UseSkill(skill)).Argument);
            var prebuilt = new GameRoot_UndoCommand { Sender = skill };
            // When an already-built command is passed in, that same instance is the one sent, so
            // the returned command itself is compared.
            Assert.Same(prebuilt, SentOnce(r.GameRoot_Undo, r, () => ui.ExecuteGameRoot_Undo(prebuilt)));
        }

        [Fact]
        public void TimeFillAndSecondsFollowTheTimeCount()
        {
            var root = GameRoot;
            root.LimitType = LimitType.Time;
            root.nLimit = 60;
            root.TimeCount = 15;
            // With a 60-second limit and 15 seconds counted, 45 remain: fill 45/60 = 0.75, Seconds
            // 45. Halving the limit to 30 gives 15/30 = 0.5 and 15 seconds.
            Assert.Equal((0.75f, 45), (root.TimeProgressFillAmount, root.Seconds));
            root.nLimit = 30;
            Assert.Equal((0.5f, 15), (root.TimeProgressFillAmount, root.Seconds));
            root.TimeCount = 0.4f;
            // 30 - 0.4 = 29.6 seconds remaining, shown as 30.
            Assert.Equal(30, root.Seconds);
            root.TimeCount = 45;
            // A count past the limit clamps the fill at 0 rather than going negative.
            Assert.Equal(0f, root.TimeProgressFillAmount);
        }

        [Theory]
        [InlineData(LimitType.Move, 60)]
        [InlineData(LimitType.Time, 0)]
        public void WithoutATimeLimitFillAndSecondsAreZero(LimitType type, int limit)
        {
            // The limit is first set so that the values are nonzero. The later changes to
            // LimitType or nLimit must then bring both back to zero on their own.
            var root = GameRoot;
            root.LimitType = LimitType.Time;
            root.nLimit = 60;
            root.TimeCount = 15;
            root.LimitType = type;
            root.nLimit = limit;
            Assert.Equal((0f, 0), (root.TimeProgressFillAmount, root.Seconds));
        }

        [Fact]
        public void BoardViewSendsItsCommandsAndWinAndLoseArePublished()
        {
            var view = BoundView<TriangleBlockPuzzleBoardView>();
            var b = view.TriangleBlockPuzzleBoard;
            // Win and Lose are published as events rather than sent on a board property, so they
            // are collected through Published.
            var wins = Published<GB_WinCommand>();
            var losses = Published<GB_LoseCommand>();
            var save = new TestSave();
            var point = new Point(1, 2);

            view.ExecuteGB_Win();
            view.ExecuteGB_Lose();
            Assert.Same(b, Assert.Single(wins).Sender);
            Assert.Same(b, Assert.Single(losses).Sender);
            Assert.Same(save, SentOnce(b.GB_Init, b, () => view.ExecuteGB_Init(save)).Argument);
            SentOnce(b.TB_Spawn, b, view.ExecuteTB_Spawn);
            SentOnce(b.TB_Test, b, view.ExecuteTB_Test);
            SentOnce(b.TB_Undo, b, view.ExecuteTB_Undo);
            SentOnce(b.TB_WaitToHint, b, view.ExecuteTB_WaitToHint);
            Assert.Same(point, SentOnce(b.TB_DragOn, b, () => view.ExecuteTB_DragOn(point)).Argument);
            Assert.Same(point, SentOnce(b.TB_PlaceOn, b, () => view.ExecuteTB_PlaceOn(point)).Argument);
            SentOnce(b.GB_Clear, b, view.ExecuteGB_Clear);
            SentOnce(b.GB_DoHint, b, view.ExecuteGB_DoHint);
            SentOnce(b.GB_DoUndo, b, view.ExecuteGB_DoUndo);
            var rootView = Scene.Find("GameRoot").GetComponent<TriangleBlockPuzzleRootView>();
            // TB_TweenScore belongs to the root, so it is sent from the scene's root view.
            SentOnce(GameRoot.TB_TweenScore, GameRoot, rootView.ExecuteTB_TweenScore);
        }

        [Fact]
        public void SkillUseReachesTheSkillController()
        {
            // The controller is built by hand instead of resolved. It then needs the container,
            // the event aggregator, injection and Setup before it can create skills.
            var controller = new SkillProbe { Container = Container, EventAggregator = uFrameKernel.EventAggregator };
            Container.Inject(controller);
            controller.Setup();
            var skill = controller.CreateSkillBase();

            skill.ExecuteGameRoot_SkillUse();

            Assert.Same(skill, Assert.Single(controller.Used));
        }

        [Fact]
        public void ShareButtonHandsAScreenshotToTheShareSheet()
        {
            var requests = Published<UltilitiesShareRequest>();
            // Clicking alone publishes nothing.
            Scene.Find("ShareButton").GetComponent<Button>().Click();
            Assert.Empty(requests);

            // The share request is published only after a frame runs, and the printed request
            // carries the caption, the message and a 720x1280 picture.
            var output = Output(Engine.RunFrame);

            Assert.Single(requests);
            Assert.Contains("caption \"This is caption\", message \"This is message\", picture 720x1280", output);
        }
    }
}
