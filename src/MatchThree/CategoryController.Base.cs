/*
 * Controller for category view models. It creates them under fresh GUID identifiers and adds each
 * one to the injected "Category" manager when it is initialized. It removes each one from that
 * manager on disposal. It routes each view model's CategorySelect command to an overridable hook,
 * then republishes the command on the event aggregator.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class CategoryControllerBase : Controller
    {
        IViewModelManager _CategoryViewModelManager;
        LevelSelectRootViewModel _LevelSelectRoot;
        
        public CategoryControllerBase()
        {
        }
        [Inject("Category")]
        public IViewModelManager CategoryViewModelManager
        {
            get { return _CategoryViewModelManager; }
            set { _CategoryViewModelManager = value; }
        }
        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get { return _LevelSelectRoot; }
            set { _LevelSelectRoot = value; }
        }
        /// <summary>
        /// Lazily filters whatever the manager holds down to CategoryViewModel instances, so
        /// enumerating it again reflects later additions and removals.
        /// </summary>
        public IEnumerable<CategoryViewModel> CategoryViewModels
        {
            get
            {
                return CategoryViewModelManager.OfType<CategoryViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
            
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if this controller is handed a view model of another type.
            InitializeCategory((CategoryViewModel)viewModel);
            
        }
        
        public virtual CategoryViewModel CreateCategory()
        {
            return (CategoryViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            return new CategoryViewModel(EventAggregator);
        }
        public virtual void InitializeCategory(CategoryViewModel viewModel)
        {
            // The command action is bound before the view model is registered, so every registered
            // category sends its selections to CategorySelectHandler.
            viewModel.CategorySelect.Action = CategorySelectHandler;
            CategoryViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            CategoryViewModelManager.Remove(viewModel);
        }
        public virtual void CategorySelect(CategoryViewModel viewModel)
        {
        }
        public virtual void CategorySelectHandler(CategorySelectCommand command)
        {
            // A Sender that is not a CategoryViewModel reaches CategorySelect as null. The
            // override runs before other subscribers see the published command.
            CategorySelect(command.Sender as CategoryViewModel);
            Publish(command);
        }
    }
}
