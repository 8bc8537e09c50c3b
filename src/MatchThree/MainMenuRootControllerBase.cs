/*
 * Leaves both command handlers as empty virtual hooks, which MainMenuRootController overrides to
 * switch screens and walk its back stack. Both injected members use the "MainMenuRoot" key, so the
 * manager and the root view model resolve from that registration and stay null until injection has
 * happened.
 */
using UniRx;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Base controller for the main menu root: keeps every initialized root in the "MainMenuRoot"
    /// manager and, from Setup on, hands every RequestMainMenuScreenCommand and BackScreenCommand
    /// published on the event aggregator to its handler.
    /// </summary>
    public class MainMenuRootControllerBase : Controller
    {
        IViewModelManager _MainMenuRootViewModelManager;
        MainMenuRootViewModel _MainMenuRoot;

        [Inject("MainMenuRoot")]
        public IViewModelManager MainMenuRootViewModelManager
        {
            get { return _MainMenuRootViewModelManager; }
            set { _MainMenuRootViewModelManager = value; }
        }
        [Inject("MainMenuRoot")]
        public MainMenuRootViewModel MainMenuRoot
        {
            get { return _MainMenuRoot; }
            set { _MainMenuRoot = value; }
        }
        public override void Setup()
        {
            base.Setup();
            // The method groups bind to the virtual handlers, so overrides such as
            // MainMenuRootController's receive the commands, including the one LevelManagerService
            // publishes to show the play screen.
            this.OnEvent<RequestMainMenuScreenCommand>().Subscribe(this.RequestMainMenuScreenCommandHandler);
            this.OnEvent<BackScreenCommand>().Subscribe(this.BackScreenCommandHandler);
            
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A view model of any other type makes this cast throw.
            InitializeMainMenuRoot((MainMenuRootViewModel)viewModel);
            
        }
        
        public override ViewModel CreateEmpty()
        {
            // The new view model shares this controller's EventAggregator.
            return new MainMenuRootViewModel(EventAggregator);
        }
        public virtual void InitializeMainMenuRoot(MainMenuRootViewModel viewModel)
        {
            MainMenuRootViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Undoes the Add made in InitializeMainMenuRoot.
            MainMenuRootViewModelManager.Remove(viewModel);
        }
        public virtual void RequestMainMenuScreenCommandHandler(RequestMainMenuScreenCommand data)
        {
        }
        public virtual void BackScreenCommandHandler(BackScreenCommand data)
        {
        }
    }
}
