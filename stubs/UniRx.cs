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
    public struct Unit
    {
        public static Unit Default => default;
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
        /// Disposing the subscription stops it and nothing is sent.
        /// </summary>
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine)
        {
            return new FuncObservable<Unit>(observer =>
                Disposable.Create(UnityEngine.Engine.StartCoroutine(Run(coroutine(), observer)).Stop));
        }

        private static IEnumerator Run(IEnumerator routine, IObserver<Unit> observer)
        {
            yield return routine; // runs to its end first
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
    }

    /// <summary>A bag of disposables disposed together.</summary>
    public class CompositeDisposable : IDisposable
    {
        private readonly List<IDisposable> _items = new List<IDisposable>();

        public void Add(IDisposable item)
        {
            _items.Add(item);
        }

        public void Dispose()
        {
            var items = _items.ToArray();
            _items.Clear();
            foreach (var item in items) item.Dispose();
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
        public IDisposable Subscribe(IObserver<T> observer) => _subscribe(observer);
    }

    /// <summary>
    /// The observers of one stream. Sending works on a snapshot, so handlers may subscribe and
    /// unsubscribe while it sends.
    /// </summary>
    internal sealed class ObserverList<T> : IObservable<T>
    {
        private readonly List<IObserver<T>> _observers = new List<IObserver<T>>();

        public IDisposable Subscribe(IObserver<T> observer)
        {
            _observers.Add(observer);
            return new ActionDisposable(() => _observers.Remove(observer));
        }

        public void OnNext(T value)
        {
            foreach (var observer in _observers.ToArray()) observer.OnNext(value);
        }
    }
}
