/*
 * Checks the game's binding components on a bound TriangleBlockPuzzleRootView, on a CaptionView,
 * on plain objects and in the loaded scene. OnRootView sets a component's fields before attaching
 * it to a view that is already bound, so the component binds at once and tests can assert straight
 * away. Tests then change GameRoot properties and read the visible result. Event bindings and
 * publish buttons go through the kernel's event aggregator. Error paths are checked through the
 * text that Output captures, and by showing that later changes have no effect.
 */
using System;
using MatchThree;
using TMPro;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    /// <summary>The game's binding components on a bound game root view.</summary>
    public class BindingTests : KernelTest
    {
        public BindingTests(KernelFixture fixture) : base(fixture) { }

        /// <summary>A component of type T on a new child of a bound root view, bound to that view.</summary>
        T OnRootView<T>(Action<T> setup, params Type[] with) where T : ViewComponent
        {
            // Extra components in with are added before T. setup runs before View is set. Setting
            // View registers the component with the view, which is already bound, so
            // RegisterComponent calls Bind at once using the fields setup left.
            var view = BoundView<TriangleBlockPuzzleRootView>();
            var go = Make(typeof(T).Name, view.gameObject);
            foreach (var type in with) go.AddComponent(type);
            var component = go.AddComponent<T>();
            setup(component);
            component.View = view;
            return component;
        }

        /// <summary>
        /// An ActiveBindingComponent on the root view, testing the named property against condition
        /// and value.
        /// </summary>
        ActiveBindingComponent Active(string property, MyEnumCondition condition, double value = 0) =>
            OnRootView<ActiveBindingComponent>(c => { c.PropertyName = property; c.Conditon = condition; c.ConditionValue = value; });

        [Fact]
        public void ActiveBindingShowsTheObjectWhileTheConditionHolds()
        {
            // The value is set before the bindings exist. The first assertion therefore shows that
            // each binding applies the current value when it binds, not only on later changes.
            GameRoot.ShouldUseHint = false;
            var whenTrue = Active("ShouldUseHint", MyEnumCondition.True).gameObject;
            var whenFalse = Active("ShouldUseHint", MyEnumCondition.False).gameObject;
            Assert.Equal((false, true), (whenTrue.activeSelf, whenFalse.activeSelf));

            GameRoot.ShouldUseHint = true;
            Assert.Equal((true, false), (whenTrue.activeSelf, whenFalse.activeSelf));
        }

        [Theory]
        [InlineData(MyEnumCondition.GreaterThan, false, false, true)]
        [InlineData(MyEnumCondition.GreaterOrEqual, false, true, true)]
        [InlineData(MyEnumCondition.Equal, false, true, false)]
        [InlineData(MyEnumCondition.LessOrEqual, true, true, false)]
        [InlineData(MyEnumCondition.Less, true, false, false)]
        public void ActiveBindingComparesAnIntWithTheConditionValue(MyEnumCondition condition, bool at1, bool at2, bool at3)
        {
            // The condition value is 2 and HintCount steps through 1, 2 and 3, so each row lists
            // the visibility at those counts. For example, GreaterThan shows the object only at 3,
            // and LessOrEqual at 1 and 2.
            var shown = Active("HintCount", condition, 2).gameObject;
            var seen = new bool[3];
            for (int count = 1; count <= 3; count++)
            {
                GameRoot.HintCount = count;
                seen[count - 1] = shown.activeSelf;
            }
            Assert.Equal(new[] { at1, at2, at3 }, seen);
        }

        [Fact]
        public void ActiveBindingWithAConditionThatDoesNotFitTheTypeBindsNothing()
        {
            GameRoot.ShouldUseHint = false;
            GameRoot.HintCount = 0;
            ActiveBindingComponent onBool = null, onInt = null, unknown = null;
            var output = Output(() =>
            {
                // Three mismatches are each logged: a comparison on a bool, True on an int, and a
                // property the view model lacks. The unknown name is looked up with Property
                // appended.
                onBool = Active("ShouldUseHint", MyEnumCondition.GreaterThan, -1);
                onInt = Active("HintCount", MyEnumCondition.True);
                unknown = Active("NoSuchThing", MyEnumCondition.True);
            });
            Assert.Contains("Condition doesn't match : Property=" + GameRoot.ShouldUseHintProperty + " Conditon=GreaterThan", output);
            Assert.Contains("Condition doesn't match : Property=" + GameRoot.HintCountProperty + " Conditon=True", output);
            Assert.Contains("doesn't contain  NoSuchThingProperty", output);

            // All three objects stay active after the values change, so none of the failed
            // bindings reacts.
            GameRoot.ShouldUseHint = true;
            GameRoot.HintCount = 0;
            Assert.True(onBool.gameObject.activeSelf && onInt.gameObject.activeSelf && unknown.gameObject.activeSelf);
        }

        /// <summary>
        /// A GenericTextBindingComponent on the root view for the property and format, with any
        /// extra components in with added before it.
        /// </summary>
        GenericTextBindingComponent TextOf(string property, string format, params Type[] with) =>
            OnRootView<GenericTextBindingComponent>(c => { c.PropertyName = property; c.DisplayFormat = format; }, with);

        [Fact]
        public void TextBindingFormatsTheNumberIntoTextAndTextMesh()
        {
            // HintCount 4 plus NumberAdd 3 is 7; D2 pads it to 07 and DisplayFormat makes x07, in
            // both Text and TextMeshProUGUI. After HintCount becomes 10, both read x13.
            GameRoot.HintCount = 4;
            var hint = OnRootView<GenericTextBindingComponent>(c =>
            {
                c.PropertyName = "HintCount";
                c.DisplayFormat = "x{0}";
                c.NumberAdd = 3;
                c.ToStringFormat = "D2";
            }, typeof(Text), typeof(TextMeshProUGUI));
            // ToStringFormat is set after the binding exists, yet the next update uses it. The
            // expected text is built with the same format in the current culture, because the
            // decimal separator varies.
            var time = TextOf("TimeCount", "{0} s", typeof(Text));
            time.ToStringFormat = "0.00";
            var text = hint.GetComponent<Text>();
            var mesh = hint.GetComponent<TextMeshProUGUI>();
            Assert.Equal(("x07", "x07"), (text.text, mesh.text));

            GameRoot.HintCount = 10;
            GameRoot.TimeCount = 2.5f;

            Assert.Equal(("x13", "x13"), (text.text, mesh.text));
            Assert.Equal(2.5f.ToString("0.00") + " s", time.GetComponent<Text>().text);
        }

        [Fact]
        public void TextBindingFormatsAStringFromTheStart()
        {
            // The title is set before binding, so "Hi Ann" shows that a string value is applied at
            // bind time. The name Title finds TitleProperty.
            var view = BoundView<CaptionView>();
            view.Caption.TitleProperty.Value = "Ann";
            var go = Make("Title", view.gameObject);
            go.AddComponent<Text>();
            go.AddComponent<TextMeshProUGUI>();
            var title = go.AddComponent<GenericTextBindingComponent>();
            title.PropertyName = "Title";
            title.DisplayFormat = "Hi {0}";
            title.View = view;
            Assert.Equal(("Hi Ann", "Hi Ann"), (go.GetComponent<Text>().text, go.GetComponent<TextMeshProUGUI>().text));
            view.Caption.TitleProperty.Value = "Bob";
            Assert.Equal(("Hi Bob", "Hi Bob"), (go.GetComponent<Text>().text, go.GetComponent<TextMeshProUGUI>().text));
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("Hints", true)]
        public void TextBindingWithoutAPlaceForTheValueShowsItPlain(string format, bool reported)
        {
            // An empty format passes silently, while a format with no {0} is reported. In both
            // cases the plain value shows and follows HintCount from 5 to 6.
            GameRoot.HintCount = 5;
            GenericTextBindingComponent binding = null;
            var output = Output(() => binding = TextOf("HintCount", format, typeof(Text)));
            Assert.Equal(reported, output.Contains("DisplayFormat is not valid"));
            Assert.Equal("5", binding.GetComponent<Text>().text);
            GameRoot.HintCount = 6;
            Assert.Equal("6", binding.GetComponent<Text>().text);
        }

        [Fact]
        public void TextBindingRejectsWhatItCannotShow()
        {
            // A P<bool> is rejected by type, and an object with neither Text nor TextMeshProUGUI
            // is reported. The bool binding leaves its Text empty.
            GenericTextBindingComponent onBool = null, noText = null;
            var output = Output(() =>
            {
                onBool = TextOf("ShouldUseHint", "{0}", typeof(Text));
                noText = TextOf("HintCount", "{0}");
            });
            Assert.Contains(typeof(P<bool>) + " is not supported currently", output);
            Assert.Contains("Neither Text nor TextMesh found", output);
            Assert.Equal("", onBool.GetComponent<Text>().text);
        }

        Text EventText(string eventName, string property, Action<TextBindingOnEventComponent> setup = null)
        {
            // A stand-alone object outside any view. setup adjusts the binding before one frame
            // runs, and callers publish only after that frame.
            var go = Make("EventText");
            var text = go.AddComponent<Text>();
            var binding = go.AddComponent<TextBindingOnEventComponent>();
            binding.EventName = eventName;
            binding.PropertyName = property;
            setup?.Invoke(binding);
            Engine.RunFrame();
            return text;
        }

        [Fact]
        public void LogButtonPublishesItsEventIntoTheBoundText()
        {
            // LogText and LogButton come from the loaded scene. The click must reach the text
            // through a published event.
            var text = Scene.Find("LogText").GetComponent<Text>();
            text.text = "";
            Click("LogButton");
            Assert.Equal("Hello from LogButton", text.text);
        }

        [Fact]
        public void PublishedNumbersAreFormattedAndBooleansSet()
        {
            // The button publishes a GameResult with Score 4 and Win true, which Published
            // collects. The text shows 4 plus NumberAdd 1, padded by D2 to 05, inside Level {0}.
            var text = EventText("GameResult", "Score", b => { b.NumberAdd = 1; b.ToStringFormat = "D2"; b.DisplayFormat = "Level {0}"; });
            var results = Published<GameResult>();
            var button = MakeButton<PublishEventButton>("Publish", b =>
            {
                b.EventClassName = "GameResult";
                b.IntegerProperties.Add(new IntegerPropertyDescriptor { Key = "Score", Value = 4 });
                b.BooleanProperties.Add(new BooleanPropertyDescriptor { Key = "Win", Value = true });
            });

            Click(button);

            var result = Assert.Single(results);
            Assert.Equal((4, true), (result.Score, result.Win));
            Assert.Equal("Level 05", text.text);
        }

        [Theory]
        [InlineData("NoSuchEvent", "Message", "NoSuchEvent Not found")]
        [InlineData("ScreenDebugLog", "NoSuchProperty", "NoSuchProperty property Not found")]
        public void PublishButtonWithAnUnknownNamePublishesNothing(string eventName, string property, string error)
        {
            var logs = Published<ScreenDebugLog>();
            PublishEventButton button = null;
            // An unknown event class or an unknown property is reported while the button is made.
            // Clicking it afterwards publishes no ScreenDebugLog.
            var output = Output(() => button = MakeButton<PublishEventButton>("Publish", b =>
            {
                b.EventClassName = eventName;
                b.StringProperties.Add(new StringPropertyDescriptor { Key = property, Value = "x" });
            }));
            Click(button);
            Assert.Contains(error, output);
            Assert.Empty(logs);
        }

        [Theory]
        [InlineData("ScreenDebugLog", "NoSuchProperty", "NoSuchProperty property not found in ScreenDebugLog")]
        [InlineData("GameEndEvent", "Win", "Win is not string or numeric type")]
        public void EventTextRejectsAPropertyItCannotShow(string eventName, string property, string error)
        {
            Text text = null;
            // The unknown property or the bool Win is reported while the binding is made.
            // Publishing both event types afterwards leaves the text empty.
            var output = Output(() => text = EventText(eventName, property));
            Assert.Contains(error, output);
            uFrame.Kernel.uFrameKernel.EventAggregator.Publish(new GameEndEvent { Win = true });
            uFrame.Kernel.uFrameKernel.EventAggregator.Publish(new ScreenDebugLog { Message = "x" });
            Assert.Equal("", text.text);
        }

        [Fact]
        public void SettingToggleSavesItsPreference()
        {
            // PlayerPrefs is static, so a fresh Guid key keeps this test's saved value apart from
            // other runs.
            var key = "KernelTests.Sound." + Guid.NewGuid();
            var item = new PlayerPrefsBooleanItem(key, true);
            var owner = Make("Settings").AddComponent<uFrame.Kernel.uFrameComponent>();
            var toggle = Make("Toggle").AddComponent<Toggle>();
            toggle.isOn = false;

            // The binding sets the toggle from the property (true) at once. Switching the toggle
            // off reaches the property and is saved: a new item with the same key and default true
            // reads false.
            owner.uBindToggleToProperty(toggle, item.Property);
            Assert.True(toggle.isOn);
            toggle.isOn = false;
            Assert.False(item.Property.Value);
            Assert.False(new PlayerPrefsBooleanItem(key, true).Property.Value);
            item.Property.Value = true;
            Assert.True(toggle.isOn);

            // Once the owning component is destroyed, property changes no longer reach the toggle.
            UnityEngine.Object.Destroy(owner);
            item.Property.Value = false;
            Assert.True(toggle.isOn);
        }

        [Fact]
        public void ReversedToggleShowsTheOppositeUntilUnbound()
        {
            var property = new P<bool>();
            property.Value = true;
            var toggle = Make("Toggle").AddComponent<Toggle>();
            // With reversed set, the toggle shows the negation in both directions: a true property
            // unchecks it, and checking it sets the property false. After Dispose, neither side
            // follows the other.
            var binding = Make("Owner").AddComponent<uFrame.Kernel.uFrameComponent>().uBindToggleToProperty(toggle, property, true);
            Assert.False(toggle.isOn);
            toggle.isOn = true;
            Assert.False(property.Value);
            property.Value = true;
            Assert.False(toggle.isOn);

            binding.Dispose();
            property.Value = false;
            Assert.False(toggle.isOn);
            property.Value = true;
            toggle.isOn = true;
            Assert.True(property.Value);
        }
    }

    /// <summary>A view whose view model holds a string property, which no game view model has.</summary>
    public class CaptionView : ViewBase
    {
        /// <summary>
        /// The view's view model is a CaptionViewModel, made through its constructor unless a
        /// controller is registered for that type.
        /// </summary>
        public override Type ViewModelType => typeof(CaptionViewModel);
        public CaptionViewModel Caption => (CaptionViewModel)ViewModelObject;
    }

    public class CaptionViewModel : ViewModel
    {
        public CaptionViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }
        /// <summary>
        /// The string property that a text binding finds by the name Title.
        /// </summary>
        public P<string> TitleProperty { get; } = new P<string>();
    }
}
