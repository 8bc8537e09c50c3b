// Stand-in for uFrame 1.6's MVVM model layer (uFrame.MVVM): view models, observable properties
// (P<T>), command signals, model collections, controllers and view model managers. Written from
// the game's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public class ViewModel
    {
        /// <summary>Keeps the aggregator, then calls Bind so subclasses make their properties and signals.</summary>
        public ViewModel(IEventAggregator aggregator)
        {
            _aggregator = aggregator;
            Bind();
        }

        private readonly IEventAggregator _aggregator;

        public string Identifier { get; set; }

        public virtual void Bind()
        {
        }

        public virtual void Read(ISerializerStream stream)
        {
        }

        public virtual void Write(ISerializerStream stream)
        {
        }

        protected virtual void FillCommands(List<ViewModelCommandInfo> list)
        {
        }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list)
        {
        }

        public void Publish(object evt)
        {
            _aggregator.Publish(evt);
        }
    }

    /// <summary>
    /// An observable property. Setting Value always notifies, even with the same value; subscribing
    /// does not send the current value.
    /// </summary>
    public class P<T> : IObservable<T>
    {
        private readonly ObserverList<T> _observers = new ObserverList<T>();
        private T _value;

        public P()
        {
        }

        public P(ViewModel owner, string propertyName)
        {
        }

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _observers.OnNext(value);
            }
        }

        /// <summary>Same as setting Value.</summary>
        public void OnNext(T value)
        {
            Value = value;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return _observers.Subscribe(observer);
        }
    }

    public class ViewModelCommand
    {
        /// <summary>The view model the command is about; Signal.OnNext sets it.</summary>
        public ViewModel Sender { get; set; }
    }

    /// <summary>
    /// A view model's command stream. OnNext sets the command's Sender to the signal's view model,
    /// runs Action (the controller's handler) if set, then notifies subscribers.
    /// </summary>
    public class Signal<T> : IObservable<T> where T : ViewModelCommand, new()
    {
        private readonly ObserverList<T> _observers = new ObserverList<T>();

        private readonly ViewModel _viewModel;

        public Signal(ViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public Action<T> Action { get; set; }

        public void OnNext(T command)
        {
            command.Sender = _viewModel;
            Action?.Invoke(command);
            _observers.OnNext(command);
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return _observers.Subscribe(observer);
        }
    }

    /// <summary>A view model's list; Added and Removed tell each item that enters or leaves it.</summary>
    public class ModelCollection<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly ObserverList<T> _added = new ObserverList<T>();
        private readonly ObserverList<T> _removed = new ObserverList<T>();

        public ModelCollection(ViewModel owner, string propertyName)
        {
        }

        /// <summary>Each item added, after it is in the list.</summary>
        public IObservable<T> Added => _added;

        /// <summary>Each item removed (Clear included), after it has left the list.</summary>
        public IObservable<T> Removed => _removed;

        public int Count => _items.Count;

        public T this[int index] => _items[index];

        public void Add(T item)
        {
            _items.Add(item);
            _added.OnNext(item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items) Add(item);
        }

        public void Remove(T item)
        {
            if (_items.Remove(item)) _removed.OnNext(item);
        }

        public void Clear()
        {
            var items = _items.ToArray();
            _items.Clear();
            foreach (var item in items) _removed.OnNext(item);
        }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Describes one of a view model's commands (FillCommands); nothing reads it here.</summary>
    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, object signal)
        {
        }

        public Type ParameterType { get; set; }
    }

    /// <summary>Describes one of a view model's properties or collections (FillProperties); nothing reads it here.</summary>
    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(object property, bool isElement, bool isCollection, bool isComputed, bool isDetail)
        {
        }
    }

    public interface IViewModelManager : IEnumerable
    {
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    /// <summary>A plain list of view models.</summary>
    public class ViewModelManager : IViewModelManager
    {
        private readonly List<ViewModel> _viewModels = new List<ViewModel>();

        public void Add(ViewModel viewModel)
        {
            _viewModels.Add(viewModel);
        }

        public void Remove(ViewModel viewModel)
        {
            _viewModels.Remove(viewModel);
        }

        public IEnumerator GetEnumerator() => _viewModels.GetEnumerator();
    }

    /// <summary>
    /// Creates and initializes the view models of one type and handles their commands.
    /// Create(identifier) = CreateEmpty, set Identifier, register in the container (by runtime
    /// type and identifier), inject, Initialize; view models created before Setup are initialized
    /// at Setup.
    /// </summary>
    public class Controller
    {
        private bool _isSetUp;
        private readonly List<ViewModel> _pending = new List<ViewModel>();

        public UFrameContainer Container { get; set; } = uFrameKernel.Container;

        public IEventAggregator EventAggregator { get; set; } = uFrameKernel.EventAggregator;

        public IObservable<T> OnEvent<T>()
        {
            return EventAggregator.GetEvent<T>();
        }

        public void Publish(object evt)
        {
            EventAggregator.Publish(evt);
        }

        /// <summary>Marks the controller set up and initializes the view models it created before.</summary>
        public virtual void Setup()
        {
            _isSetUp = true;
            foreach (var viewModel in _pending) Initialize(viewModel);
            _pending.Clear();
        }

        public virtual void Initialize(ViewModel viewModel)
        {
        }

        public ViewModel Create(string identifier)
        {
            var viewModel = CreateEmpty();
            viewModel.Identifier = identifier;
            Container.RegisterInstance(viewModel.GetType(), viewModel, identifier);
            Container.Inject(viewModel);
            if (_isSetUp) Initialize(viewModel);
            else _pending.Add(viewModel);
            return viewModel;
        }

        public virtual ViewModel CreateEmpty()
        {
            return null;
        }

        public virtual void DisposingViewModel(ViewModel viewModel)
        {
        }
    }

    public static class ContainerExtensions
    {
        /// <summary>
        /// Registers the controller by type T and remembers it as the creator of the view model type
        /// its CreateEmpty makes. The kernel injects and sets up every registered controller.
        /// </summary>
        public static void RegisterController<T>(this UFrameContainer container, T controller) where T : Controller
        {
            container.RegisterInstance<T>(controller);
            container.ViewModelCreators[controller.CreateEmpty().GetType()] = controller;
        }

        /// <summary>The controller creating exactly this view model type, or null.</summary>
        internal static Controller ControllerFor(UFrameContainer container, Type viewModelType)
        {
            return container.ViewModelCreators.TryGetValue(viewModelType, out var controller) ? (Controller)controller : null;
        }

        /// <summary>
        /// A new view model: its controller's Create under the identifier (a new one when null),
        /// else its constructor.
        /// </summary>
        internal static ViewModel CreateViewModel(UFrameContainer container, Type viewModelType, string identifier)
        {
            return ControllerFor(container, viewModelType)?.Create(identifier ?? Guid.NewGuid().ToString())
                   ?? (ViewModel)Activator.CreateInstance(viewModelType, uFrameKernel.EventAggregator);
        }
    }
}
