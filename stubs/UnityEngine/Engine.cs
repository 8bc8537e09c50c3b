// Stand-in for the Unity engine (no Unity here; no rendering, no physics): the frame loop the host
// drives (Engine), coroutines and their yield instructions, Invoke, Time and Input.
using System;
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
        static bool inFrame, inEndOfFrame;

        internal static double time;
        internal static int frame;

        /// <summary>Seconds of game time per frame.</summary>
        public static float TimeStep { get; set; } = 0.02f;

        /// <summary>The scene's root objects (a copy).</summary>
        public static GameObject[] RootObjects => roots.ToArray();

        /// <summary>Input.GetKeyDown(key) is true during the next frame only.</summary>
        public static void PressKey(string key) => keysPressed.Add(key);

        /// <summary>Runs a coroutine on the loop, tied to no scene object.</summary>
        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            return RunCoroutine(routine, null);
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        public static void RunFrame()
        {
            if (inFrame) throw new InvalidOperationException("RunFrame called from inside a frame");
            inFrame = true;
            try
            {
                frame++;
                time += (double)(decimal)TimeStep; // 0.02f counts as 0.02, so Time.time stays on round values
                keysDown = keysPressed;
                keysPressed = new HashSet<string>();

                RunStarts();
                foreach (var mb in behaviours.ToArray())
                    if (mb.started && mb.enableSent && !mb.destroyed && mb.gameObject.activeInHierarchy)
                        mb.SendMessageByName("Update");

                foreach (var c in coroutines.ToArray())
                    if (c.ReadyInFrame()) c.Step();
                RunInvokes();

                inEndOfFrame = true;
                foreach (var c in coroutines.ToArray())
                    if (c.ReadyAtEndOfFrame()) c.Step();
            }
            finally
            {
                inEndOfFrame = false;
                inFrame = false;
                keysDown.Clear();
            }
        }

        static void RunStarts()
        {
            bool any;
            do
            {
                any = false;
                foreach (var mb in behaviours.ToArray())
                {
                    if (!mb.started && mb.enableSent && !mb.destroyed && mb.gameObject.activeInHierarchy)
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
                invokes.Remove(invoke);
                if (!invoke.target.destroyed) MonoBehaviour.CallLogged(invoke.target, invoke.method);
            }
        }

        internal const double Epsilon = 1e-5;
        internal static bool KeyDown(string key) => key != null && keysDown.Contains(key);

        /// <summary>The frame a "wait for end of frame" ends in: this one unless its end has begun.</summary>
        internal static int EndOfFrameTarget => inFrame && !inEndOfFrame ? frame : frame + 1;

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

    public class YieldInstruction
    {
    }

    /// <summary>Resumes a coroutine after the given seconds of game time (at the earliest next frame).</summary>
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Resumes a coroutine at the end of the frame, after every Update.</summary>
    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// A running coroutine. Yielding null (or anything else not named here) waits a frame; an
    /// IEnumerator runs to its end first; a Coroutine is waited for.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { Frame, Seconds, EndOfFrame, Other }

        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly MonoBehaviour owner;
        bool done, running;
        Wait wait;
        int resumeFrame;
        double resumeTime;
        Coroutine waitFor;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            stack.Push(routine);
            this.owner = owner;
        }

        internal bool ReadyInFrame()
        {
            if (done || running) return false;
            switch (wait)
            {
                case Wait.Frame: return Engine.frame >= resumeFrame;
                case Wait.Seconds: return Engine.frame >= resumeFrame && Engine.time + Engine.Epsilon >= resumeTime;
                case Wait.Other: return waitFor.done;
                default: return false;
            }
        }

        internal bool ReadyAtEndOfFrame() => !done && !running && wait == Wait.EndOfFrame && Engine.frame >= resumeFrame;

        internal void Stop()
        {
            done = true;
            Engine.RemoveCoroutine(this);
        }

        /// <summary>Runs until the coroutine has to wait, or ends.</summary>
        internal void Step()
        {
            running = true;
            try
            {
                while (!done && stack.Count > 0)
                {
                    var top = stack.Peek();
                    bool moved;
                    try
                    {
                        moved = top.MoveNext();
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                        Stop();
                        return;
                    }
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
                        case Coroutine other:
                            if (other.done || other == this) continue;
                            wait = Wait.Other;
                            waitFor = other;
                            return;
                        case WaitForSeconds seconds:
                            wait = Wait.Seconds;
                            resumeFrame = Engine.frame + 1;
                            resumeTime = Engine.time + seconds.seconds;
                            return;
                        case WaitForEndOfFrame _:
                            wait = Wait.EndOfFrame;
                            resumeFrame = Engine.EndOfFrameTarget;
                            return;
                        default:
                            wait = Wait.Frame;
                            resumeFrame = Engine.frame + 1;
                            return;
                    }
                }
                if (!done) Stop();
            }
            finally
            {
                running = false;
            }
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
