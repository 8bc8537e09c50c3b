/*
 * Controller for category group view models. It creates them under fresh GUID identifiers and
 * supplies the concrete CategoryGroupViewModel through CreateEmpty. It keeps the injected
 * "CategoryGroup" manager in step by adding each view model on initialization and removing it on
 * disposal. Unlike the category controller, it binds no commands.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class CategoryGroupControllerBase : Controller
    {
        IViewModelManager _CategoryGroupViewModelManager;
        LevelSelectRootViewModel _LevelSelectRoot;
        
        public CategoryGroupControllerBase()
        {
        }
        [Inject("CategoryGroup")]
        public IViewModelManager CategoryGroupViewModelManager
        {
            get { return _CategoryGroupViewModelManager; }
            set { _CategoryGroupViewModelManager = value; }
        }
        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get { return _LevelSelectRoot; }
            set { _LevelSelectRoot = value; }
        }
        /// <summary>
        /// Lazy OfType filter over the manager, so it reflects the manager's current contents each
        /// time it is enumerated.
        /// </summary>
        public IEnumerable<CategoryGroupViewModel> CategoryGroupViewModels
        {
            get
            {
                return CategoryGroupViewModelManager.OfType<CategoryGroupViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
            
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException for a view model that is not a CategoryGroupViewModel.
            InitializeCategoryGroup((CategoryGroupViewModel)viewModel);
            
        }
        
        public virtual CategoryGroupViewModel CreateCategoryGroup()
        {
            // LevelSelectRootController calls this to append a group view model when the level
            // system has more groups than the root holds.
            return (CategoryGroupViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            return new CategoryGroupViewModel(EventAggregator);
        }
        public virtual void InitializeCategoryGroup(CategoryGroupViewModel viewModel)
        {
            CategoryGroupViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            CategoryGroupViewModelManager.Remove(viewModel);
        }
    }
}
