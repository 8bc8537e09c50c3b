/*
 * Tests for paged help screens, grid layout helpers, store links, quit, event runners and
 * reflection helpers, all run through the SceneTest harness. Each test builds objects with Make,
 * sets their fields and then calls Engine.RunFrame so that start-up logic runs before it asserts
 * anything. Output runs the action it is given, and its result is searched with Assert.Contains to
 * check logged messages and URLs.
 */
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    /// <summary>Help pages.</summary>
    public class InfomationPagesTests : SceneTest
    {
        /// <summary>
        /// Builds the pages component with next and previous buttons and a content Text, but no
        /// page-number label. Each test sets that label itself because the label type changes
        /// behaviour, and the last test deliberately leaves it unset.
        /// </summary>
        InfomationPagesScript Pages()
        {
            var pages = Make<InfomationPagesScript>("pages");
            pages.BtnNext = Make<Button>("next");
            pages.BtnPre = Make<Button>("pre");
            pages.Content = Make<Text>("content");
            return pages;
        }

        /// <summary>
        /// Packs the label text with the active flags of the previous and next buttons so one
        /// Assert.Equal checks all three. The text is passed in because tests read either a Text
        /// label, a TextMeshProUGUI label or the content.
        /// </summary>
        static (string, bool, bool) State(InfomationPagesScript p, string text) =>
            (text, p.BtnPre.gameObject.activeSelf, p.BtnNext.gameObject.activeSelf);

        [Fact]
        public void TextPagesTurnWithTheButtonsAndStopAtBothEnds()
        {
            var pages = Pages();
            pages.PageNumber = Make<Text>("number");
            pages.Contents.AddRange(new[] { "A", "B", "C" });
            // The first page is only shown after a frame has run, so nothing is asserted before
            // this call.
            Engine.RunFrame();
            // On page one of three the previous button is hidden and the next button is shown.
            Assert.Equal(("1 of 3", false, true), State(pages, pages.PageNumber.text));
            Assert.Equal("A", pages.Content.text);

            // Two clicks move from page 1 to page 3, the last page, where the next button becomes
            // hidden.
            pages.BtnNext.Click();
            pages.BtnNext.Click();
            Assert.Equal(("3 of 3", true, false), State(pages, pages.PageNumber.text));
            Assert.Equal("C", pages.Content.text);

            pages.BtnPre.Click();
            Assert.Equal(("2 of 3", true, true), State(pages, pages.PageNumber.text));
            Assert.Equal("B", pages.Content.text);

            // Reset returns to the first page, and the button flags go back to their first-page
            // state.
            pages.Reset();
            Assert.Equal(("A", false, true), State(pages, pages.Content.text));
        }

        [Fact]
        public void ItemPagesShowOnlyTheCurrentItemWhenThereIsNoText()
        {
            var pages = Pages();
            pages.UGUIPageNumber = Make<TextMeshProUGUI>("number");
            pages.Items.AddRange(new[] { Make("p1"), Make("p2"), Make("p3") });
            Engine.RunFrame();
            // When Items are given and Contents stay empty, only the current item's GameObject is
            // active.
            Assert.Equal(new[] { true, false, false }, pages.Items.Select(i => i.activeSelf));

            pages.BtnNext.Click();

            Assert.Equal(new[] { false, true, false }, pages.Items.Select(i => i.activeSelf));
            // The TextMeshPro label is filled in the same "n of m" form as the Text label.
            Assert.Equal(("2 of 3", true, true), State(pages, pages.UGUIPageNumber.text));
        }

        [Fact]
        public void DoNotShowAgainToggleIsSavedUnderTheKey()
        {
            var pages = Pages();
            pages.PageNumber = Make<Text>("number");
            pages.Contents.Add("A");
            pages.DoNotShowAgainBtn = Make<Toggle>("toggle");
            pages.PlayerPrefKey = "HelpPagesHidden";
            Engine.RunFrame();

            // Each toggle change is read back with the opposite default, so a passing read shows
            // the value was stored under PlayerPrefKey rather than taken from the default.
            pages.DoNotShowAgainBtn.isOn = false;
            Assert.False(PlayerPrefsX.GetBool("HelpPagesHidden", true));
            pages.DoNotShowAgainBtn.isOn = true;
            Assert.True(PlayerPrefsX.GetBool("HelpPagesHidden", false));
        }

        [Fact]
        public void MissingPageLabelsAreReported()
        {
            var pages = Pages();
            pages.Contents.Add("A");
            // With neither PageNumber nor UGUIPageNumber set, start-up logs this message and still
            // shows the first content.
            Assert.Contains("At least one of Page number must be set", Output(Engine.RunFrame));
            Assert.Equal("A", pages.Content.text);
        }
    }

    /// <summary>Grid layout helpers on a 500-wide rect with three 100-wide columns.</summary>
    public class LayoutHelperTests : SceneTest
    {
        /// <summary>
        /// Grid is 500 wide with three 100-wide cells, spacing 10 by 7 and left padding 5, which
        /// leaves 200 units of free width. The optional children are empty GameObjects, parented
        /// without keeping world position.
        /// </summary>
        GridLayoutGroup Grid(int children = 0)
        {
            var grid = Make<GridLayoutGroup>("grid");
            ((RectTransform)grid.transform).sizeDelta = new Vector2(500, 200);
            grid.constraintCount = 3;
            grid.cellSize = new Vector2(100, 100);
            grid.spacing = new Vector2(10, 7);
            grid.padding.left = 5;
            for (int i = 0; i < children; i++) new GameObject("child").transform.SetParent(grid.transform, false);
            return grid;
        }

        static RectTransform Rect(Component c) => (RectTransform)c.transform;

        [Fact]
        public void ItemsGridSpreadsOrCentresTheColumns()
        {
            var grid = Grid();
            var items = grid.gameObject.AddComponent<ItemsGrid>();

            items.Centering();
            // Worked example: 500 − 3×100 − 2×10 of spacing = 180, halved gives 90 of padding on
            // each side.
            Assert.Equal((90, 90), (grid.padding.left, grid.padding.right));

            // 200 free units split over 2 gaps gives a spacing of 100, both paddings drop to 0,
            // and the vertical spacing of 7 is kept.
            items.HorizonalDistribute();
            Assert.Equal((100f, 7f), (grid.spacing.x, grid.spacing.y));
            Assert.Equal((0, 0), (grid.padding.left, grid.padding.right));
        }

        [Fact]
        public void LayoutGroupHelperScalesCellsAndCentresTheFirstOnStart()
        {
            var grid = Grid();
            var helper = grid.gameObject.AddComponent<LayoutGroupHelper>();
            helper.ScaleOnStart = true;
            helper.ScaleTransform = Make<RectTransform>("page");
            helper.ScaleTransform.sizeDelta = new Vector2(80, 60);

            // After the frame, the cell size copies ScaleTransform's 80 by 60 and the pivot moves
            // to the left middle. The x of −45 is minus the left padding 5 plus half of the
            // 80-wide cell.
            Engine.RunFrame();

            Assert.Equal((80f, 60f), (grid.cellSize.x, grid.cellSize.y));
            Assert.Equal((0f, 0.5f), (Rect(grid).pivot.x, Rect(grid).pivot.y));
            Assert.Equal(-45f, Rect(grid).localPosition.x);
        }

        [Theory]
        [InlineData(3, 100f)]
        [InlineData(1, 0f)]
        public void FitSpacingSharesTheFreeWidthBetweenChildren(int children, float spacing)
        {
            // Three children share 500 − 300 = 200 over 2 gaps, giving 100, while one child gives
            // 0. The vertical spacing becomes 0 in both cases.
            var grid = Grid(children);
            grid.gameObject.AddComponent<LayoutGroupHelper>().FitSpacing();
            Assert.Equal((spacing, 0f), (grid.spacing.x, grid.spacing.y));
        }

        [Fact]
        public void ArrangePageGridSplitsTheFreeWidthIntoPadding()
        {
            var grid = Grid();
            // Gives the same 90 on each side as Centering for this grid.
            grid.gameObject.AddComponent<LayoutGroupHelper>().ArrangePageGrid();
            Assert.Equal((90, 90), (grid.padding.left, grid.padding.right));
        }

        [Fact]
        public void PagesGridMakesCellsPageSizedAndCentresTheFirstPage()
        {
            var grid = Grid();
            var pages = grid.gameObject.AddComponent<PagesGrid>();
            pages.ScaleOnStart = true;
            pages.PageSizeRT = Make<RectTransform>("page");
            pages.PageSizeRT.sizeDelta = new Vector2(300, 400);

            Engine.RunFrame();

            Assert.Equal((300f, 400f), (grid.cellSize.x, grid.cellSize.y));
            // −155 is minus the left padding 5 plus half of the 300-wide page.
            Assert.Equal(-155f, Rect(grid).localPosition.x);
        }

        [Fact]
        public void PagesGridWithoutAPageSizeAsksForOne()
        {
            var grid = Grid();
            grid.gameObject.AddComponent<PagesGrid>().ScaleOnStart = true;
            // Without PageSizeRT, start-up logs the request and leaves the cell size at 100.
            Assert.Contains("Please set PageSizeRT", Output(Engine.RunFrame));
            Assert.Equal(100f, grid.cellSize.x);
        }

        [Fact]
        public void CanvasExtensionsPublishesTheCanvas()
        {
            var canvas = Make<Canvas>("canvas");
            // Adding the component publishes the static canvas and its transform straight away,
            // without running a frame.
            canvas.gameObject.AddComponent<CanvasExtensions>();
            Assert.Same(canvas, CanvasExtensions.MainCanvas);
            Assert.Same(canvas.transform, CanvasExtensions.CanvasRectTransform);
        }
    }

    /// <summary>Store links and quit.</summary>
    public class StoreAndQuitTests : SceneTest
    {
        /// <summary>
        /// ForAMZ switches both the rate link and the more-games link between the two store URL
        /// forms, each built from PackageName.
        /// </summary>
        [Theory]
        [InlineData(false, "market://details?id=com.example.game", "https://play.google.com/store/apps/developer?id=Example+Games")]
        [InlineData(true, "amzn://apps/android?p=com.example.game", "amzn://apps/android?p=com.example.game&showAll=1")]
        public void RateUsAndMoreGameOpenTheStorePages(bool amazon, string rateUrl, string moreUrl)
        {
            var config = Make<AppConfigurationManager>("config");
            config.ForAMZ = amazon;
            config.PackageName = "com.example.game";
            // Instance is only checked after a frame has run.
            Engine.RunFrame();
            Assert.Same(config, AppConfigurationManager.Instance);

            Assert.Contains(rateUrl, Output(AppConfigurationManager.Instance.RateUs));
            Assert.Contains(moreUrl, Output(AppConfigurationManager.Instance.MoreGame));
        }

        [Fact]
        public void CustomQuitMovesTheActivityToTheBack()
        {
            var quit = Make<CustomQuit>("quit");
            // Quitting is checked through the logged Android moveTaskToBack call rather than by
            // the application ending.
            Assert.Contains("moveTaskToBack", Output(quit.CustomApplicationQuit));
        }
    }

    /// <summary>Event runners and reflection helpers.</summary>
    public class EventRunnerTests : SceneTest
    {
        /// <summary>
        /// Counts OnEnable calls so the test can detect the object being deactivated and then
        /// activated again.
        /// </summary>
        class EnableCounter : MonoBehaviour
        {
            public int Enabled;
            void OnEnable() => Enabled++;
        }

        [Fact]
        public void EditorFunctionExecuteInvokesItsEventAndRestartsTheObject()
        {
            var runner = Make<EditorFunctionExecute>("runner");
            var counter = runner.gameObject.AddComponent<EnableCounter>();
            int calls = 0;
            runner.MyEvent.AddListener(() => calls++);

            runner.Execute();

            Assert.Equal(1, calls);
            // The first enable comes from AddComponent and the second from Execute restarting the
            // object, which ends up active.
            Assert.Equal(2, counter.Enabled);
            Assert.True(runner.gameObject.activeSelf);
        }

        [Fact]
        public void OnStartExecuteInvokesItsEventOnceAtStart()
        {
            var runner = Make<OnStartExecute>("runner");
            int calls = 0;
            runner.MyEvent.AddListener(() => calls++);
            Assert.Equal(0, calls);

            // Three frames still give one call, because the event fires only at start.
            Engine.RunFrames(3);

            Assert.Equal(1, calls);
        }

        /// <summary>
        /// Provides one member of each kind (field, property, event, method) for the reflection
        /// tests.
        /// </summary>
        public class Sample
        {
            public int Field = 3;
            public string Property => "p";
            public event EventHandler Changed;
            public double Method() => 0;
            public void Raise() => Changed?.Invoke(this, EventArgs.Empty);
        }

        [Theory]
        [InlineData("Field", typeof(int))]
        [InlineData("Property", typeof(string))]
        [InlineData("Changed", typeof(EventHandler))]
        [InlineData("Method", typeof(double))]
        public void UnderlyingTypeOfEachMemberKind(string name, Type type)
        {
            // Expects the field type, the property type, the event's handler type and the method's
            // return type.
            Assert.Equal(type, typeof(Sample).GetMember(name)[0].GetUnderlyingType());
        }

        [Fact]
        public void ValuesOfFieldsAndPropertiesOnlyAndNoTypeForConstructors()
        {
            var sample = new Sample();
            object Value(string name) => ReflectionsUtils.GetValue(typeof(Sample).GetMember(name)[0], sample);
            Assert.Equal(3, Value("Field"));
            Assert.Equal("p", Value("Property"));
            // GetValue reads only fields and properties, and a method throws
            // NotImplementedException. A constructor has no underlying type, so GetUnderlyingType
            // throws ArgumentException.
            Assert.Throws<NotImplementedException>(() => Value("Method"));
            Assert.Throws<ArgumentException>(() => typeof(Sample).GetConstructors()[0].GetUnderlyingType());
        }
    }
}
