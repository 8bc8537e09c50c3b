// The host's frame loop: boots the scene, then reads the player's touches from standard input, one
// a line (click NAME, key K, wait SECONDS, quit), and after each prints the game's state.
using System;
using System.Globalization;
using MatchThree;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Frames run after each click or key line before the state is printed, so work that the touch
    /// sets off over the next frames shows in that print.
    /// </summary>
    const int FramesPerLine = 3;

    public static void Main()
    {
        // Build runs frames until the game has booted or 100 frames have passed. PrintState then
        // needs the MainMenuRoot singleton, the level system, GameRoot and LogText to exist.
        Scene.Build();
        PrintState();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            Console.WriteLine("> " + line);
            // The line splits into at most two parts: the command word and everything after the
            // first space. A name with spaces stays whole, e.g. "click Play Button" gives "click"
            // and "Play Button". The line is trimmed and non-empty, so words[0] always exists.
            var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            var arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "quit":
                    return;
                case "click":
                    Click(arg);
                    Engine.RunFrames(FramesPerLine);
                    break;
                case "key":
                    Engine.PressKey(arg);
                    Engine.RunFrames(FramesPerLine);
                    break;
                case "wait":
                    // Seconds become frames by dividing by Engine.TimeStep and rounding up, with
                    // at least one frame, so "wait 0" still runs a frame. The invariant culture
                    // makes "0.5" parse the same under any locale.
                    if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                        Engine.RunFrames(Math.Max(1, (int)Math.Ceiling(seconds / Engine.TimeStep)));
                    else
                        Console.WriteLine("wait needs seconds, e.g. wait 0.5");
                    break;
                default:
                    Console.WriteLine("unknown: " + words[0] + " (click NAME, key K, wait SECONDS, quit)");
                    // continue skips PrintState, so an unknown word prints only the usage line.
                    continue;
            }
            PrintState();
        }
    }

    static void Click(string name)
    {
        var target = Scene.Find(name);
        if (target == null) Console.WriteLine("no object named " + name);
        else if (!Scene.Click(target)) Console.WriteLine(name + " takes no clicks");
    }

    static void PrintState()
    {
        var screen = uFrameKernel.Container.Resolve<MainMenuRootViewModel>("MainMenuRoot").CurrentScreenType;
        var level = LevelManagerService.Instance.CurrentLevelSystem.CurrentLevel;
        var root = Scene.Find("GameRoot").GetComponent<TriangleBlockPuzzleRootView>().TriangleBlockPuzzleRoot;
        var text = Scene.Find("LogText").GetComponent<Text>().text;
        var popups = "";
        foreach (var popup in PopupManager.Instance.Popups)
            if (popup.activeSelf) popups += " " + popup.name;
        Console.WriteLine("  screen: " + screen?.Name
            + " | level: " + (level == null ? "none" : "group " + level.GroupId + ", category " + level.CategoryId + ", level " + level.LevelId)
            + " | state: " + root.State
            + (text.Length > 0 ? " | text: \"" + text + "\"" : "")
            + (popups.Length > 0 ? " | popups:" + popups : ""));
    }
}
