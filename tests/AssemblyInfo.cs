using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The engine stand-in's scene, clock and PlayerPrefs are static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    /// <summary>Test base: makes scene objects and destroys them after each test.</summary>
    public abstract class SceneTest : IDisposable
    {
        readonly List<GameObject> made = new List<GameObject>();

        protected GameObject Make(string name = "obj")
        {
            var go = new GameObject(name);
            made.Add(go);
            return go;
        }

        protected T Make<T>(string name = "obj") where T : Component
        {
            return Make(name).AddComponent<T>();
        }

        /// <summary>A GUI animator of that duration, a child of parent.</summary>
        internal static GAui Anim(GameObject parent, float duration)
        {
            var anim = new GameObject("anim").AddComponent<GAui>();
            anim.Duration = duration;
            anim.transform.SetParent(parent.transform, false);
            return anim;
        }

        /// <summary>Runs the action and returns what it wrote to standard output and error.</summary>
        internal static string Output(Action action)
        {
            TextWriter oldOut = Console.Out, oldErr = Console.Error;
            var text = new StringWriter();
            Console.SetOut(text);
            Console.SetError(text);
            try { action(); }
            finally { Console.SetOut(oldOut); Console.SetError(oldErr); }
            return text.ToString();
        }

        public virtual void Dispose()
        {
            foreach (var go in made) UnityEngine.Object.Destroy(go);
        }
    }
}
