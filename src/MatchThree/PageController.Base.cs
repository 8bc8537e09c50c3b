/*
 * Controller for page view models. It creates them under fresh GUID identifiers and supplies the
 * concrete PageViewModel through CreateEmpty. It adds each one to the injected "Page" manager when
 * initialized and removes it on disposal. It binds no commands.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class PageControllerBase : Controller
    {
        IViewModelManager _PageViewModelManager;
        LevelSelectRootViewModel _LevelSelectRoot;
        
        public PageControllerBase()
        {
        }
        [Inject("Page")]
        public IViewModelManager PageViewModelManager
        {
            get { return _PageViewModelManager; }
            set { _PageViewModelManager = value; }
        }
        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get { return _LevelSelectRoot; }
            set { _LevelSelectRoot = value; }
        }
        /// <summary>
        /// Lazy filter over the manager, so enumerating it again reflects later additions and
        /// removals.
        /// </summary>
        public IEnumerable<PageViewModel> PageViewModels
        {
            get
            {
                return PageViewModelManager.OfType<PageViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
            
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type arrives.
            InitializePage((PageViewModel)viewModel);
            
        }
        
        public virtual PageViewModel CreatePage()
        {
            return (PageViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            return new PageViewModel(EventAggregator);
        }
        public virtual void InitializePage(PageViewModel viewModel)
        {
            // Subclasses overriding InitializePage must call the base, or the page never enters
            // the manager.
            PageViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            PageViewModelManager.Remove(viewModel);
        }
    }
}
