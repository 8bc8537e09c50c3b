// Stand-in for UniRx (Reactive Extensions for Unity), as far as the game and the uFrame stand-in use
// it: Unit, Observable.FromCoroutine, the Subscribe extensions, Disposable.Create and
// CompositeDisposable. Written from the callers; IObservable<T> is System.IObservable<T>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UniRx
{
    /// <summary>The "nothing" value an observable sends when only the moment matters.</summary>
    public struct Unit : IEquatable<Unit>
    {
        public static Unit Default => default;
        public bool Equals(Unit other) => true;
        public override bool Equals(object obj) => obj is Unit;
        public override int GetHashCode() => 0;
        public override string ToString() => "()";
    }

    public static class ObservableExtensions
    {
        // OnEventComponentBase takes GetMethods()[1] of this class: these two must stay the first
        // public methods, in this order.
        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return source.Subscribe(new ActionObserver<T>(null));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }
    }

    public static class Observable
    {
        /// <summary>
        /// Cold: each subscription runs a new coroutine from the factory on the engine's frame loop
        /// (tied to no scene object); when it ends, one Unit is sent and the sequence completes.
        /// Disposing the subscription stops it at its next step and nothing is sent.
        /// </summary>
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine)
        {
            return new FuncObservable<Unit>(observer =>
            {
                var cancel = new BooleanDisposable();
                UnityEngine.Engine.StartCoroutine(Run(coroutine(), observer, cancel));
                return cancel;
            });
        }

        private static IEnumerator Run(IEnumerator routine, IObserver<Unit> observer, BooleanDisposable cancel)
        {
            while (!cancel.IsDisposed && routine.MoveNext())
            {
                yield return routine.Current;
            }
            if (cancel.IsDisposed) yield break;
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }
    }

    public static class Disposable
    {
        /// <summary>An IDisposable that runs the action on its first Dispose only.</summary>
        public static IDisposable Create(Action dispose)
        {
            return new ActionDisposable(dispose);
        }

        internal static readonly IDisposable Empty = new ActionDisposable(null);
    }

    /// <summary>A bag of disposables disposed together; items added after Dispose are disposed at once.</summary>
    public class CompositeDisposable : IDisposable
    {
        private readonly List<IDisposable> _items = new List<IDisposable>();

        private bool _disposed;

        public void Add(IDisposable item)
        {
            if (item == null) return;
            if (_disposed) { item.Dispose(); return; }
            _items.Add(item);
        }

        /// <summary>Disposes the current items and stays usable.</summary>
        public void Clear()
        {
            var items = _items.ToArray();
            _items.Clear();
            foreach (var item in items) item.Dispose();
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            Clear();
        }
    }

    // ---- internal helpers shared with the uFrame stand-in ----

    internal sealed class ActionDisposable : IDisposable
    {
        private Action _dispose;
        public ActionDisposable(Action dispose) { _dispose = dispose; }
        public void Dispose()
        {
            var action = _dispose;
            _dispose = null;
            action?.Invoke();
        }
    }

    internal sealed class BooleanDisposable : IDisposable
    {
        public bool IsDisposed { get; private set; }
        public void Dispose() { IsDisposed = true; }
    }

    internal sealed class ActionObserver<T> : IObserver<T>
    {
        private readonly Action<T> _onNext;

        public ActionObserver(Action<T> onNext) { _onNext = onNext; }

        public void OnNext(T value) { _onNext?.Invoke(value); }
        public void OnCompleted() { }
        public void OnError(Exception error) { ExceptionDispatchInfo.Capture(error).Throw(); }
    }

    /// <summary>An observable whose subscribe logic is a function.</summary>
    internal sealed class FuncObservable<T> : IObservable<T>
    {
        private readonly Func<IObserver<T>, IDisposable> _subscribe;
        public FuncObservable(Func<IObserver<T>, IDisposable> subscribe) { _subscribe = subscribe; }
        public IDisposable Subscribe(IObserver<T> observer) => _subscribe(observer) ?? Disposable.Empty;
    }

    /// <summary>
    /// The observers of one stream. Sending works on a snapshot, skipping observers that were
    /// unsubscribed meanwhile, so handlers may subscribe and unsubscribe while it sends.
    /// </summary>
    internal sealed class ObserverList<T> : IObservable<T>
    {
        private readonly List<IObserver<T>> _observers = new List<IObserver<T>>();

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null) throw new ArgumentNullException(nameof(observer));
            _observers.Add(observer);
            return new ActionDisposable(() => _observers.Remove(observer));
        }

        public void OnNext(T value)
        {
            if (_observers.Count == 0) return;
            foreach (var observer in _observers.ToArray())
            {
                if (_observers.Contains(observer)) observer.OnNext(value);
            }
        }
    }
}
