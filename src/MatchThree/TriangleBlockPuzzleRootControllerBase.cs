using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Base controller for the triangle-block puzzle's root: routes TB_TweenScore to the handler
    /// and keeps every initialized root in the "TriangleBlockPuzzleRoot" manager. The game root
    /// signals it inherits from GameRootBaseViewModel are left to their subscribers.
    /// </summary>
    public class TriangleBlockPuzzleRootControllerBase : Controller
    {
        IViewModelManager _TriangleBlockPuzzleRootViewModelManager;

        [Inject("TriangleBlockPuzzleRoot")]
        public IViewModelManager TriangleBlockPuzzleRootViewModelManager
        {
            get { return _TriangleBlockPuzzleRootViewModelManager; }
            set { _TriangleBlockPuzzleRootViewModelManager = value; }
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeTriangleBlockPuzzleRoot((TriangleBlockPuzzleRootViewModel)viewModel);
            
        }
        
        public override ViewModel CreateEmpty()
        {
            return new TriangleBlockPuzzleRootViewModel(EventAggregator);
        }
        public virtual void InitializeTriangleBlockPuzzleRoot(TriangleBlockPuzzleRootViewModel viewModel)
        {
            viewModel.TB_TweenScore.Action = TB_TweenScoreHandler;
            TriangleBlockPuzzleRootViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            TriangleBlockPuzzleRootViewModelManager.Remove(viewModel);
        }
        public virtual void TB_TweenScore(TriangleBlockPuzzleRootViewModel viewModel)
        {
        }
        public virtual void TB_TweenScoreHandler(TB_TweenScoreCommand command)
        {
            TB_TweenScore(command.Sender as TriangleBlockPuzzleRootViewModel);
        }
    }
}
