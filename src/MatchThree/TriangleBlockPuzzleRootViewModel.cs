using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Concrete triangle-block puzzle root; adds nothing to the base.
    /// </summary>
    public class TriangleBlockPuzzleRootViewModel : TriangleBlockPuzzleRootViewModelBase
    {
    
        public TriangleBlockPuzzleRootViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
