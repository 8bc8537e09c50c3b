using System;
using System.Collections.Generic;
using System.IO;
using MatchThree;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    /// <summary>The example's kernel scene, booted once (GAME_DATA_PATH on a fresh folder) for every kernel test.</summary>
    public sealed class KernelFixture : IDisposable
    {
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "KernelTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>What boot left: the current level system, the screen, and each category model's (group, id, active, unlocked, data).</summary>
        public readonly LevelSystemBase BootLevelSystem;
        public readonly Type BootScreen;
        public readonly List<(int, int, bool, bool, CategoryBase)> BootCategories = new List<(int, int, bool, bool, CategoryBase)>();

        public KernelFixture()
        {
            Directory.CreateDirectory(DataPath);
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
            Scene.Build();
            BootLevelSystem = LevelManagerService.Instance.CurrentLevelSystem;
            BootScreen = uFrameKernel.Container.Resolve<MainMenuRootViewModel>("MainMenuRoot").CurrentScreenType;
            foreach (var group in LevelManagerService.Instance.LevelSelectRoot.CategoryGroups)
                foreach (var c in group.Categories) BootCategories.Add((c.GroupId, c.Id, c.Active, c.IsUnlocked, c.Descriptor));
        }

        public void Dispose()
        {
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("Kernel")]
    public class KernelCollection : ICollectionFixture<KernelFixture>
    {
    }

    /// <summary>Base of the kernel tests: objects and subscriptions made in a test go when it ends.</summary>
    [Collection("Kernel")]
    public abstract class KernelTest : SceneTest
    {
        readonly List<IDisposable> subscriptions = new List<IDisposable>();
        protected readonly KernelFixture Fixture;

        protected KernelTest(KernelFixture fixture)
        {
            Fixture = fixture;
        }

        protected static LevelManagerService Levels => LevelManagerService.Instance;
        protected static UFrameContainer Container => uFrameKernel.Container;
        protected static MainMenuRootViewModel Menu => Container.Resolve<MainMenuRootViewModel>("MainMenuRoot");
        protected static LevelSelectRootViewModel LevelSelect => Container.Resolve<LevelSelectRootViewModel>("LevelSelectRoot");
        protected static TriangleBlockPuzzleRootViewModel GameRoot =>
            Scene.Find("GameRoot").GetComponent<TriangleBlockPuzzleRootView>().TriangleBlockPuzzleRoot;

        /// <summary>A touch on a scene object: its Button, else its pointer click handler; then a frame.</summary>
        protected static void Click(string name)
        {
            Assert.True(Scene.Click(Scene.Find(name)));
            Engine.RunFrame();
        }

        protected static void Click(Component withButton)
        {
            withButton.GetComponent<Button>().Click();
            Engine.RunFrame();
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        protected static void Wait(float seconds) => Engine.RunFrames((int)Math.Ceiling(seconds / Engine.TimeStep - 1e-3));

        protected GameObject Make(string name, GameObject parent = null, bool active = true)
        {
            var go = parent == null ? base.Make(name) : new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }

        /// <summary>A new object with a Button and then T, as a scene holds them.</summary>
        protected T MakeButton<T>(string name, Action<T> setup = null) where T : Component
        {
            var go = Make(name, active: false);
            go.AddComponent<Button>();
            var component = go.AddComponent<T>();
            setup?.Invoke(component);
            go.SetActive(true);
            Engine.RunFrame();
            return component;
        }

        /// <summary>A new view of type T, set up before it wakes, then bound by the kernel.</summary>
        protected T BoundView<T>(Action<T> setup = null) where T : ViewBase
        {
            var go = Make(typeof(T).Name, active: false);
            var view = go.AddComponent<T>();
            setup?.Invoke(view);
            go.SetActive(true);
            Engine.RunFrame();
            Assert.NotNull(view.ViewModelObject);
            return view;
        }

        /// <summary>Everything the stream sends until the test ends.</summary>
        protected List<T> Sent<T>(IObservable<T> stream)
        {
            var list = new List<T>();
            subscriptions.Add(stream.Subscribe(new Recorder<T>(list)));
            return list;
        }

        protected List<T> Published<T>() => Sent(uFrameKernel.EventAggregator.GetEvent<T>());

        /// <summary>Runs execute, which must send exactly one command through the signal, from sender; returns it.</summary>
        protected static T SentOnce<T>(Signal<T> signal, ViewModel sender, Action execute) where T : ViewModelCommand, new()
        {
            var sent = new List<T>();
            using (signal.Subscribe(new Recorder<T>(sent))) execute();
            var command = Assert.Single(sent);
            Assert.Same(sender, command.Sender);
            return command;
        }

        public override void Dispose()
        {
            foreach (var s in subscriptions) s.Dispose();
            base.Dispose();
        }

        sealed class Recorder<T> : IObserver<T>
        {
            readonly List<T> list;
            public Recorder(List<T> list) { this.list = list; }
            public void OnNext(T value) => list.Add(value);
            public void OnCompleted() { }
            public void OnError(Exception error) => throw error;
        }
    }
}
