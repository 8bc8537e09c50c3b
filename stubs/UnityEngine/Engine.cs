// Stand-in for the Unity engine (no Unity here; no rendering, no physics): the frame loop the host
// drives (Engine), coroutines and their yield instructions, Invoke, Time and Input.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's handle on the loop. One frame: time advances by TimeStep, keys pressed since the
    /// last frame go down, pending Starts run, Update runs on active behaviours, waiting coroutines
    /// and due Invokes run, then coroutines waiting for the end of the frame; the keys come up.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static HashSet<string> keysPressed = new HashSet<string>();
        static HashSet<string> keysDown = new HashSet<string>();

        internal static double time;
        internal static int frame;

        /// <summary>Seconds of game time per frame.</summary>
        public static float TimeStep => 0.02f;

        /// <summary>The scene's root objects (a copy).</summary>
        public static GameObject[] RootObjects => roots.ToArray();

        /// <summary>Input.GetKeyDown(key) is true during the next frame only.</summary>
        public static void PressKey(string key) => keysPressed.Add(key);

        /// <summary>Runs a coroutine on the loop, tied to no scene object.</summary>
        public static Coroutine StartCoroutine(IEnumerator routine) => RunCoroutine(routine, null);

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        public static void RunFrame()
        {
            frame++;
            time += (double)(decimal)TimeStep; // 0.02f counts as 0.02, so Time.time stays on round values
            keysDown = keysPressed;
            keysPressed = new HashSet<string>();

            RunStarts();
            foreach (var mb in behaviours.ToArray())
                if (mb.started && mb.enableSent && mb.gameObject.activeInHierarchy)
                    mb.SendMessageByName("Update");

            foreach (var c in coroutines.ToArray())
                if (c.ReadyInFrame()) c.Step();
            RunInvokes();

            foreach (var c in coroutines.ToArray())
                if (c.ReadyAtEndOfFrame()) c.Step();
            keysDown.Clear();
        }

        static void RunStarts()
        {
            bool any;
            do
            {
                any = false;
                foreach (var mb in behaviours.ToArray())
                {
                    if (!mb.started && mb.enableSent && mb.gameObject.activeInHierarchy)
                    {
                        any = true;
                        mb.SendStart();
                    }
                }
            } while (any);
        }

        static void RunInvokes()
        {
            foreach (var invoke in invokes.ToArray())
            {
                if (frame < invoke.minFrame || time + Epsilon < invoke.due) continue;
                if (invokes.Remove(invoke)) invoke.method.Invoke(invoke.target, null); // not if destroyed meanwhile
            }
        }

        internal const double Epsilon = 1e-5;
        internal static bool KeyDown(string key) => keysDown.Contains(key);

        internal static Coroutine RunCoroutine(IEnumerator routine, MonoBehaviour owner)
        {
            var c = new Coroutine(routine, owner);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void RemoveCoroutine(Coroutine c) => coroutines.Remove(c);

        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (var c in coroutines.ToArray())
                if (c.owner == owner) c.Stop();
        }

        internal static void AddInvoke(MonoBehaviour target, MethodInfo method, float delay) =>
            invokes.Add(new PendingInvoke { target = target, method = method, due = time + delay, minFrame = frame + 1 });

        /// <summary>A destroyed behaviour: no more Update, coroutines or Invokes.</summary>
        internal static void Forget(MonoBehaviour mb)
        {
            behaviours.Remove(mb);
            invokes.RemoveAll(i => i.target == mb);
            StopCoroutinesOf(mb);
        }

        class PendingInvoke
        {
            public MonoBehaviour target;
            public MethodInfo method;
            public double due;
            public int minFrame;
        }
    }

    /// <summary>Resumes a coroutine after the given seconds of game time (at the earliest next frame).</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Resumes a coroutine at the end of the frame, after every Update.</summary>
    public class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// A running coroutine. Yielding null (or anything else not named here) waits a frame; an
    /// IEnumerator runs to its end first.
    /// </summary>
    public sealed class Coroutine
    {
        enum Wait { Frame, Seconds, EndOfFrame }

        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly MonoBehaviour owner;
        bool done;
        Wait wait;
        int resumeFrame;
        double resumeTime;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            stack.Push(routine);
            this.owner = owner;
        }

        internal bool ReadyInFrame()
        {
            if (done) return false;
            switch (wait)
            {
                case Wait.Frame: return Engine.frame >= resumeFrame;
                case Wait.Seconds: return Engine.frame >= resumeFrame && Engine.time + Engine.Epsilon >= resumeTime;
                default: return false;
            }
        }

        /// <summary>
        /// Any end of frame after the yield: the frame loop steps each coroutine once per phase, so
        /// one that yields at the end of a frame waits for the next one.
        /// </summary>
        internal bool ReadyAtEndOfFrame() => !done && wait == Wait.EndOfFrame;

        internal void Stop()
        {
            done = true;
            Engine.RemoveCoroutine(this);
        }

        /// <summary>Runs until the coroutine has to wait, or ends.</summary>
        internal void Step()
        {
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                bool moved = top.MoveNext();
                if (done) return;
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        stack.Push(nested);
                        continue;
                    case WaitForSeconds seconds:
                        wait = Wait.Seconds;
                        resumeFrame = Engine.frame + 1;
                        resumeTime = Engine.time + seconds.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        wait = Wait.EndOfFrame;
                        return;
                    default:
                        wait = Wait.Frame;
                        resumeFrame = Engine.frame + 1;
                        return;
                }
            }
            Stop();
        }
    }

    public static class Time
    {
        /// <summary>Game time in seconds: frames run times the time step.</summary>
        public static float time => (float)Engine.time;

        public static float deltaTime => Engine.TimeStep;
    }

    public static class Input
    {
        /// <summary>True during the frame after Engine.PressKey(key).</summary>
        public static bool GetKeyDown(string name) => Engine.KeyDown(name);
    }
}
