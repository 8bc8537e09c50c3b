using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Concrete triangle-block puzzle board; adds nothing to the base.
    /// </summary>
    public class TriangleBlockPuzzleBoardViewModel : TriangleBlockPuzzleBoardViewModelBase
    {
    
        public TriangleBlockPuzzleBoardViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
