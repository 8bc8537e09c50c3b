/*
 * Concrete game board view model that adds nothing to its generated base and only forwards the
 * event aggregator.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    
    
    public class GameBoardBaseViewModel : GameBoardBaseViewModelBase {
        
        public GameBoardBaseViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
