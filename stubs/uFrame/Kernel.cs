// Stand-in for uFrame 1.6's kernel (uFrame.Kernel): the event aggregator, the kernel that boots
// loaders, services and controllers, and the kernel-aware component base classes. Written from the
// game's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        IObservable<T> GetEvent<T>();
        /// <summary>Sends the event to the subscribers of GetEvent of its runtime type.</summary>
        void Publish(object evt);
    }

    public class EventAggregator : IEventAggregator
    {
        private interface IChannel { void Send(object evt); }

        private sealed class Channel<T> : IChannel
        {
            public readonly ObserverList<T> Observers = new ObserverList<T>();
            public void Send(object evt) { Observers.OnNext((T)evt); }
        }

        private readonly Dictionary<Type, IChannel> _channels = new Dictionary<Type, IChannel>();

        public IObservable<T> GetEvent<T>()
        {
            if (!_channels.TryGetValue(typeof(T), out var channel))
            {
                channel = new Channel<T>();
                _channels.Add(typeof(T), channel);
            }
            return ((Channel<T>)channel).Observers;
        }

        public void Publish(object evt)
        {
            if (_channels.TryGetValue(evt.GetType(), out var channel)) channel.Send(evt);
        }
    }

    /// <summary>
    /// The scene's kernel. Its Start boots the game: runs the SystemLoaders on its children,
    /// registers the services on its children by their type, injects the services and the
    /// registered controllers, calls Setup on each (services first, then controllers), and then
    /// marks the kernel loaded.
    /// </summary>
    public class uFrameKernel : MonoBehaviour
    {
        /// <summary>The process-wide container.</summary>
        public static UFrameContainer Container { get; } = new UFrameContainer();

        /// <summary>The process-wide aggregator.</summary>
        public static IEventAggregator EventAggregator { get; } = new EventAggregator();

        public static bool IsKernelLoaded { get; private set; }

        protected virtual void Start()
        {
            var container = Container;
            var aggregator = EventAggregator;
            foreach (var loader in GetComponentsInChildren<SystemLoader>())
            {
                loader.Container = container;
                loader.EventAggregator = aggregator;
                loader.Load();
            }

            var services = GetComponentsInChildren<SystemServiceMonoBehavior>();
            foreach (var service in services)
            {
                container.RegisterInstance(service.GetType(), service);
            }

            var controllers = container.ResolveAll<Controller>();
            foreach (var service in services) container.Inject(service);
            foreach (var controller in controllers) container.Inject(controller);
            foreach (var service in services) service.Setup();
            foreach (var controller in controllers) controller.Setup();

            IsKernelLoaded = true;
        }
    }

    /// <summary>
    /// A MonoBehaviour that joins the kernel: its Start waits until the kernel is loaded, injects
    /// the component and calls KernelLoaded. Disposables tied to it go when it is destroyed.
    /// </summary>
    public class uFrameComponent : MonoBehaviour
    {
        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        protected virtual IEnumerator Start()
        {
            while (!uFrameKernel.IsKernelLoaded) yield return null;
            uFrameKernel.Container.Inject(this);
            KernelLoaded();
        }

        public virtual void KernelLoaded()
        {
        }

        /// <summary>The stream of published events whose runtime type is exactly T.</summary>
        public IObservable<T> OnEvent<T>()
        {
            return uFrameKernel.EventAggregator.GetEvent<T>();
        }

        public void Publish(object evt)
        {
            uFrameKernel.EventAggregator.Publish(evt);
        }

        internal void AddDisposable(IDisposable disposable)
        {
            _disposables.Add(disposable);
        }

        protected virtual void OnDestroy()
        {
            _disposables.Dispose();
        }
    }

    /// <summary>A kernel service: a uFrameComponent on the kernel's children, set up at boot.</summary>
    public class SystemServiceMonoBehavior : uFrameComponent
    {
        public virtual void Setup()
        {
        }
    }

    /// <summary>Registers the game's systems (managers, controllers, singletons) when the kernel boots.</summary>
    public class SystemLoader : MonoBehaviour
    {
        public UFrameContainer Container { get; set; }
        public IEventAggregator EventAggregator { get; set; }

        public virtual void Load()
        {
        }
    }

    public static class DisposableExtensions
    {
        /// <summary>Disposes the disposable when the component is destroyed; returns it.</summary>
        public static IDisposable DisposeWith(this IDisposable disposable, uFrameComponent component)
        {
            component.AddDisposable(disposable);
            return disposable;
        }
    }
}
