// Stand-in for uFrame 1.6's views (uFrame.MVVM ViewBase and ViewComponent, uFrame.MVVM.Services
// ViewService) and the inspector grouping attributes UFGroup and UFToggleGroup (global namespace).
// Written from the game's callers and DESIGN.md 3.5.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using uFrame.Kernel;
using UnityEngine;

/// <summary>Groups a view's field in the inspector (no inspector here: kept for the callers only).</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFGroup : Attribute
{
    public UFGroup(string name) { Name = name; }
    public string Name { get; }
}

/// <summary>Marks a view's bool field as the toggle of an inspector group (kept for the callers only).</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFToggleGroup : Attribute
{
    public UFToggleGroup(string name) { Name = name; }
    public string Name { get; }
}

namespace uFrame.MVVM
{
    /// <summary>
    /// A view of one view model. At KernelLoaded a view without a view model takes the one
    /// registered under (ViewModelType, DefaultIdentifier), else has the controller of its
    /// ViewModelType create one and passes it to InitializeViewModel; then it calls Bind(), then
    /// Bind(view) on every ViewComponent registered with it.
    /// </summary>
    public class ViewBase : uFrameComponent
    {
        private readonly List<ViewComponent> _components = new List<ViewComponent>();

        public ViewModel ViewModelObject { get; set; }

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
            if (viewModel == null)
            {
                Debug.LogError("InstantiateView: no view model given");
                return null;
            }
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
            var type = ViewModelType ?? typeof(ViewModel);
            var identifier = DefaultIdentifier;
            if (identifier != null && container.Resolve(type, identifier) is ViewModel registered)
            {
                ViewModelObject = registered;
                return;
            }
            var controller = ContainerExtensions.ControllerFor(container, type);
            var created = controller != null
                ? controller.Create(identifier ?? Guid.NewGuid().ToString())
                : ContainerExtensions.CreateEmptyViewModel(container, type);
            if (created == null)
            {
                Debug.LogError(GetType().Name + ": cannot create a " + type.Name);
                return;
            }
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
            if (_components.Contains(component)) return;
            _components.Add(component);
            if (IsBound) component.Bind(this);
        }

        internal void UnregisterComponent(ViewComponent component)
        {
            _components.Remove(component);
        }

        private static readonly Dictionary<Type, Type> ViewClasses = new Dictionary<Type, Type>();

        /// <summary>
        /// The non-abstract ViewBase class (in any loaded assembly) whose ViewModelType is this view
        /// model type, else one of its base types below ViewModel; the most derived such class when
        /// several are.
        /// </summary>
        internal static Type ViewClassFor(Type viewModelType)
        {
            if (ViewClasses.TryGetValue(viewModelType, out var cached)) return cached;
            var candidates = new List<(Type View, Type Model)>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types)
                {
                    if (type.IsAbstract || type.ContainsGenericParameters || !typeof(ViewBase).IsAssignableFrom(type)) continue;
                    Type model;
                    try { model = ((ViewBase)RuntimeHelpers.GetUninitializedObject(type)).ViewModelType; }
                    catch (Exception) { continue; }
                    candidates.Add((type, model));
                }
            }
            Type found = null;
            for (var model = viewModelType; model != null && model != typeof(ViewModel) && found == null; model = model.BaseType)
            {
                var matches = candidates.Where(c => c.Model == model).Select(c => c.View).ToList();
                found = matches
                    .Where(v => !matches.Any(other => other != v && v.IsAssignableFrom(other)))
                    .OrderBy(v => v.FullName, StringComparer.Ordinal)
                    .FirstOrDefault();
            }
            ViewClasses[viewModelType] = found;
            return found;
        }
    }

    /// <summary>
    /// A piece of a view on its own component. View defaults to the ViewBase on its own object;
    /// set it to use another (e.g. a parent's). In Awake (or when View is set later) it registers
    /// with that view, which calls Bind(view) when it binds, or at once if it already is bound.
    /// </summary>
    public class ViewComponent : MonoBehaviour
    {
        private ViewBase _view;
        private ViewBase _registeredWith;
        private bool _awake;

        public ViewBase View
        {
            get { return _view != null ? _view : (_view = GetComponent<ViewBase>()); }
            set
            {
                _view = value;
                if (_awake) Register();
            }
        }

        protected virtual void Awake()
        {
            _awake = true;
            Register();
        }

        protected virtual void Start()
        {
            if (_registeredWith == null) Register();
        }

        public virtual void Bind(ViewBase view)
        {
        }

        private void Register()
        {
            var view = View;
            if (view == _registeredWith) return;
            _registeredWith?.UnregisterComponent(this);
            _registeredWith = view;
            view?.RegisterComponent(this);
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
