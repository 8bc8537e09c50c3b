// The host's part (Unity's, in the game): builds the kernel scene and a small UI in code, with the
// field values Unity's inspector would hold, and runs the frame loop until the game has booted.
using System.Collections.Generic;
using MatchThree;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    static GameObject kernel;

    /// <summary>
    /// Builds the scene once per process (the kernel is process-wide) and returns the kernel object
    /// after running frames until the kernel is loaded and every view is bound. Objects to click:
    /// PlayCategoryButton, EndlessButton, HomeButton, BackButton, PopupButton, LogButton (LogText
    /// shows the message), GameRoot with NextButton and PauseButton, SocialTest with ShareButton;
    /// popups PausePopup, WinPopup, GameOverPopup.
    /// </summary>
    public static GameObject Build()
    {
        if (kernel != null && System.Array.IndexOf(Engine.RootObjects, kernel) >= 0) return kernel;

        // Objects are built inactive and then activated, as a scene loads: fields are set before Awake.
        kernel = new GameObject("Kernel");
        kernel.SetActive(false);
        kernel.AddComponent<uFrameKernel>();
        Child(kernel, "SystemLoader").AddComponent<BaseGameSystemLoader>();

        var levels = Child(kernel, "LevelManagerService");
        var levelManager = levels.AddComponent<LevelManagerService>();
        levelManager.StandardCategoryGroups = new List<CategoryGroup> { Group(levels, "Normal", 1), Group(levels, "Time", 1) };
        var endless = Group(levels, "Endless", 2);
        endless.IsEndless = true;
        levelManager.EndlessCategoryGroups = new List<CategoryGroup> { endless };
        Child(kernel, "SQLiteManagerService").AddComponent<SQLiteManagerService>();
        Child(kernel, "MySocialService").AddComponent<MySocialService>();

        var popups = Child(kernel, "PopupManager").AddComponent<PopupManager>();
        foreach (var name in new[] { "PausePopup", "WinPopup", "GameOverPopup" }) // PopupEnum order
        {
            var popup = Child(popups.gameObject, name);
            popup.SetActive(false);
            popups.Popups.Add(popup);
        }

        var ui = new GameObject("UI");
        ui.SetActive(false);
        var play = Button(ui, "PlayCategoryButton").gameObject.AddComponent<uFramePlayCategory>();
        play.CategoryId = 0;
        play.PlayMode = GamePlayMode.Normal;

        var endlessButton = Button(ui, "EndlessButton");
        endlessButton.gameObject.AddComponent<CategoryGroup>().Categories = endless.Categories;
        endlessButton.gameObject.AddComponent<EndlessPlayGroup>().Button = endlessButton;

        Button(ui, "HomeButton").gameObject.AddComponent<SceneChangeButton>().ToScreen = SubScreenState.Home;
        Button(ui, "BackButton").gameObject.AddComponent<SceneChangeButton>().ToScreen = SubScreenState.Back;
        Child(ui, "PopupButton").AddComponent<ShowPopupButton>().popUpEnum = PopupEnum.Pause;

        var log = Button(ui, "LogButton").gameObject.AddComponent<PublishEventButton>();
        log.EventClassName = "ScreenDebugLog";
        log.StringProperties.Add(new StringPropertyDescriptor { Key = "Message", Value = "Hello from LogButton" });
        var logText = Child(ui, "LogText");
        logText.AddComponent<Text>();
        var binding = logText.AddComponent<TextBindingOnEventComponent>();
        binding.EventName = "ScreenDebugLog";
        binding.PropertyName = "Message";

        var root = Child(ui, "GameRoot");
        root.AddComponent<TriangleBlockPuzzleRootView>();
        var rootUI = root.AddComponent<GameRootBaseBindUIComponent>();
        rootUI.NextButtons.Add(Button(root, "NextButton"));
        rootUI.PauseButtons.Add(Button(root, "PauseButton"));

        var social = Child(ui, "SocialTest").AddComponent<MySocialTestView>();
        social.ShareUltilities = Button(social.gameObject, "ShareButton");

        kernel.SetActive(true);
        ui.SetActive(true);
        for (int i = 0; i < 100 && !Booted(); i++) Engine.RunFrame();
        return kernel;
    }

    /// <summary>A touch: the object's Button if it has one, else its pointer click handler; false when it takes none.</summary>
    public static bool Click(GameObject target)
    {
        var button = target.GetComponent<Button>();
        if (button != null) button.Click();
        else if (target.GetComponent<IPointerClickHandler>() is IPointerClickHandler handler) handler.OnPointerClick(new PointerEventData());
        else return false;
        return true;
    }

    /// <summary>The scene's object of that name (inactive ones too), or null.</summary>
    public static GameObject Find(string name)
    {
        foreach (var root in Engine.RootObjects)
        {
            var found = Find(root.transform, name);
            if (found != null) return found;
        }
        return null;
    }

    static GameObject Find(Transform t, string name)
    {
        if (t.gameObject.name == name) return t.gameObject;
        for (int i = 0; i < t.childCount; i++)
        {
            var found = Find(t.GetChild(i), name);
            if (found != null) return found;
        }
        return null;
    }

    static bool Booted()
    {
        // LevelSelectRoot is injected just before LevelManagerService.KernelLoaded runs.
        if (!uFrameKernel.IsKernelLoaded || LevelManagerService.Instance.LevelSelectRoot == null) return false;
        foreach (var view in Find("UI").GetComponentsInChildren<ViewBase>()) if (view.ViewModelObject == null) return false;
        return true;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    static Button Button(GameObject parent, string name) => Child(parent, name).AddComponent<Button>();

    /// <summary>A CategoryGroup with the given number of DotConnectCategories of two 3x3 levels each.</summary>
    static CategoryGroup Group(GameObject parent, string name, int categories)
    {
        var group = Child(parent, name).AddComponent<CategoryGroup>();
        group.Name = name;
        for (int c = 0; c < categories; c++)
        {
            var category = Child(group.gameObject, name + " " + c).AddComponent<DotConnectCategory>();
            category.CategoryName = name + " " + c;
            for (int l = 0; l < 2; l++)
            {
                var level = new DotConnectLevel { nCols = 3, nRows = 3, TimeLimit = 60 };
                level.Paths.Add(new DotConnectPath { Points = l == 0 ? new List<int> { 0, 1, 2 } : new List<int> { 0, 3, 6 } });
                category.DotConnectLevels.Add(level);
            }
            group.Categories.Add(category);
        }
        return group;
    }
}
