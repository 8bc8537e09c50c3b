/*
 * Controller for the level-select root view model. It creates root view models under GUID
 * identifiers, registers them with the injected "LevelSelectRoot" manager on initialization, and
 * removes them on disposal. It routes each root's InitCategories command to the overridable
 * InitCategories hook. The same injection name supplies both the manager and a single
 * LevelSelectRootViewModel, told apart by type.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class LevelSelectRootControllerBase : Controller
    {
        IViewModelManager _LevelSelectRootViewModelManager;
        LevelSelectRootViewModel _LevelSelectRoot;
        
        public LevelSelectRootControllerBase()
        {
        }
        [Inject("LevelSelectRoot")]
        public IViewModelManager LevelSelectRootViewModelManager
        {
            get { return _LevelSelectRootViewModelManager; }
            set { _LevelSelectRootViewModelManager = value; }
        }
        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get { return _LevelSelectRoot; }
            set { _LevelSelectRoot = value; }
        }
        public IEnumerable<LevelSelectRootViewModel> LevelSelectRootViewModels
        {
            get
            {
                // Lazy filter over the manager's current view models.
                return LevelSelectRootViewModelManager.OfType<LevelSelectRootViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
            
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type arrives here.
            InitializeLevelSelectRoot((LevelSelectRootViewModel)viewModel);
            
        }
        
        public virtual LevelSelectRootViewModel CreateLevelSelectRoot()
        {
            return (LevelSelectRootViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LevelSelectRootViewModel(EventAggregator);
        }
        public virtual void InitializeLevelSelectRoot(LevelSelectRootViewModel viewModel)
        {
            // The command is bound before registration, so any initialized root can ask this
            // controller to build its categories.
            viewModel.InitCategories.Action = InitCategoriesHandler;
            LevelSelectRootViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            LevelSelectRootViewModelManager.Remove(viewModel);
        }
        public virtual void InitCategories(LevelSelectRootViewModel viewModel)
        {
        }
        public virtual void InitCategoriesHandler(InitCategoriesCommand command)
        {
            // Unlike the selection handlers of the other controllers, this one does not republish
            // the command. A Sender of another type arrives as null.
            InitCategories(command.Sender as LevelSelectRootViewModel);
        }
    }
}
