// Stand-in for uFrame 1.6's view bindings (uFrame.MVVM.Bindings): property, button, toggle and
// collection bindings whose subscriptions live as long as the view. Written from the game's callers.
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace uFrame.MVVM.Bindings
{
    public static class ViewBindings
    {
        /// <summary>
        /// Calls the handler at once with the current value, then on each change (with
        /// onlyWhenChanged, only when the new value differs from the last one handled).
        /// </summary>
        public static IDisposable BindProperty<T>(this ViewBase view, P<T> property, Action<T> handler, bool onlyWhenChanged = true)
        {
            var last = property.Value;
            handler(last);
            var subscription = property.Subscribe(value =>
            {
                if (onlyWhenChanged && EqualityComparer<T>.Default.Equals(value, last)) return;
                last = value;
                handler(value);
            });
            return view.AddBinding(subscription);
        }

        /// <summary>Each click sends a new command through the signal.</summary>
        public static IDisposable BindButtonToCommand<T>(this ViewBase view, Button button, Signal<T> signal) where T : ViewModelCommand, new()
        {
            return view.BindButtonToHandler(button, () => signal.OnNext(new T()));
        }

        public static IDisposable BindButtonToHandler(this ViewBase view, Button button, Action handler)
        {
            return view.AddBinding(button.AsClickObservable().Subscribe(_ => handler()));
        }

        /// <summary>One Unit per click, until the subscription is disposed.</summary>
        public static IObservable<Unit> AsClickObservable(this Button button)
        {
            return new FuncObservable<Unit>(observer =>
            {
                UnityAction listener = () => observer.OnNext(Unit.Default);
                button.onClick.AddListener(listener);
                return Disposable.Create(() => button.onClick.RemoveListener(listener));
            });
        }

        /// <summary>The toggle's new value on each change, until the subscription is disposed.</summary>
        public static IObservable<bool> AsValueChangedObservable(this Toggle toggle)
        {
            return new FuncObservable<bool>(observer =>
            {
                UnityAction<bool> listener = observer.OnNext;
                toggle.onValueChanged.AddListener(listener);
                return Disposable.Create(() => toggle.onValueChanged.RemoveListener(listener));
            });
        }

        /// <summary>
        /// Keeps one child view per item of the collection: for each item present now and each
        /// item added later, createView makes the view, it is put under parent (or under the view
        /// when parent is null), then added is called with it. For each item removed, removed is
        /// called with its view, then the view's object is destroyed. viewFirst is accepted for the
        /// callers and not used (there are no designer-placed child views here).
        /// </summary>
        public static IDisposable BindToViewCollection<T>(ViewBase view, ModelCollection<T> collection,
            Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed,
            Transform parent, bool viewFirst = false) where T : ViewModel
        {
            var views = new List<KeyValuePair<T, ViewBase>>();

            void Add(T item)
            {
                var child = createView(item);
                child.transform.SetParent(parent != null ? parent : view.transform, false);
                views.Add(new KeyValuePair<T, ViewBase>(item, child));
                added?.Invoke(child);
            }

            void Remove(T item)
            {
                var index = views.FindIndex(pair => ReferenceEquals(pair.Key, item));
                var child = views[index].Value;
                views.RemoveAt(index);
                removed?.Invoke(child);
                UnityEngine.Object.Destroy(child.gameObject);
            }

            foreach (var item in collection) Add(item);
            var subscriptions = new CompositeDisposable();
            subscriptions.Add(collection.Added.Subscribe(Add));
            subscriptions.Add(collection.Removed.Subscribe(Remove));
            return view.AddBinding(subscriptions);
        }
    }
}
