// Stand-in for uFrame 1.6's views (uFrame.MVVM ViewBase and ViewComponent, uFrame.MVVM.Services
// ViewService) and the inspector grouping attributes UFGroup and UFToggleGroup (global namespace).
// Written from the game's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using uFrame.Kernel;
using UnityEngine;

/// <summary>Groups a view's field in the inspector (no inspector here: kept for the callers only).</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFGroup : Attribute
{
    public UFGroup(string name) { }
}

/// <summary>Marks a view's bool field as the toggle of an inspector group (kept for the callers only).</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFToggleGroup : Attribute
{
    public UFToggleGroup(string name) { }
}

namespace uFrame.MVVM
{
    /// <summary>
    /// A view of one view model. At KernelLoaded a view without a view model takes the one
    /// registered under (ViewModelType, DefaultIdentifier), else has the controller of its
    /// ViewModelType create one (its constructor when there is no such controller) and passes it
    /// to InitializeViewModel; then it calls Bind(), then
    /// Bind(view) on every ViewComponent registered with it.
    /// </summary>
    public class ViewBase : uFrameComponent
    {
        private readonly List<ViewComponent> _components = new List<ViewComponent>();

        public ViewModel ViewModelObject { get; private set; }

        /// <summary>True once Bind has run and the components are bound.</summary>
        internal bool IsBound { get; private set; }

        public virtual Type ViewModelType => typeof(ViewModel);

        /// <summary>The identifier of the shared view model this view takes; null means a new one.</summary>
        public virtual string DefaultIdentifier => null;

        protected virtual void InitializeViewModel(ViewModel model)
        {
        }

        public virtual void Bind()
        {
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            if (!IsBound) BindView();
        }

        /// <summary>Ties the binding's lifetime to this view: disposed when the view is destroyed.</summary>
        public IDisposable AddBinding(IDisposable binding)
        {
            return binding.DisposeWith(this);
        }

        /// <summary>
        /// Makes a child object with the view class for the view model's type (see ViewClassFor),
        /// bound to it; logs an error and returns null when there is no such class.
        /// </summary>
        public ViewBase InstantiateView(ViewModel viewModel)
        {
            var viewType = ViewClassFor(viewModel.GetType());
            if (viewType == null)
            {
                Debug.LogError("InstantiateView: no view class for " + viewModel.GetType().Name);
                return null;
            }
            var child = new GameObject(viewType.Name);
            child.transform.SetParent(transform, false);
            var view = (ViewBase)child.AddComponent(viewType);
            view.ViewModelObject = viewModel;
            if (uFrameKernel.IsKernelLoaded)
            {
                uFrameKernel.Container.Inject(view);
                view.BindView();
            }
            return view;
        }

        /// <summary>Creates this view's view model when it has none, as KernelLoaded does.</summary>
        internal void EnsureViewModel()
        {
            if (ViewModelObject != null) return;
            var container = uFrameKernel.Container;
            var identifier = DefaultIdentifier;
            if (identifier != null && container.Resolve(ViewModelType, identifier) is ViewModel registered)
            {
                ViewModelObject = registered;
                return;
            }
            var created = ContainerExtensions.CreateViewModel(container, ViewModelType, identifier);
            ViewModelObject = created;
            InitializeViewModel(created);
        }

        internal void BindView()
        {
            EnsureViewModel();
            Bind();
            IsBound = true;
            foreach (var component in _components.ToArray()) component.Bind(this);
        }

        internal void RegisterComponent(ViewComponent component)
        {
            _components.Add(component);
            if (IsBound) component.Bind(this);
        }

        private static readonly Dictionary<Type, Type> ViewClasses = new Dictionary<Type, Type>();

        /// <summary>
        /// The non-abstract ViewBase class, in the view model's assembly, whose ViewModelType is this
        /// view model type; null when there is none.
        /// </summary>
        internal static Type ViewClassFor(Type viewModelType)
        {
            if (!ViewClasses.TryGetValue(viewModelType, out var found))
            {
                ViewClasses[viewModelType] = found = viewModelType.Assembly.GetTypes().FirstOrDefault(type =>
                    !type.IsAbstract && typeof(ViewBase).IsAssignableFrom(type)
                    && ((ViewBase)RuntimeHelpers.GetUninitializedObject(type)).ViewModelType == viewModelType);
            }
            return found;
        }
    }

    /// <summary>
    /// A piece of a view on its own component. View defaults to the ViewBase on its own object;
    /// set it to use another (e.g. a parent's). In Awake (or when View is set after it) it
    /// registers with that view, which calls Bind(view) when it binds, or at once if it already is
    /// bound.
    /// </summary>
    public class ViewComponent : MonoBehaviour
    {
        private ViewBase _view;

        public ViewBase View
        {
            get { return _view ??= GetComponent<ViewBase>(); }
            set
            {
                _view = value;
                if (awoken) value.RegisterComponent(this);
            }
        }

        protected virtual void Awake()
        {
            View?.RegisterComponent(this);
        }

        public virtual void Bind(ViewBase view)
        {
        }
    }
}

namespace uFrame.MVVM.Services
{
    public static class ViewService
    {
        /// <summary>The view's view model, made for it (as at KernelLoaded) when it has none yet.</summary>
        public static ViewModel FetchViewModel(ViewBase view)
        {
            view.EnsureViewModel();
            return view.ViewModelObject;
        }
    }
}
