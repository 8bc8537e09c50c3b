namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete level-select root view model; adds nothing to the base.
    /// </summary>
    public class LevelSelectRootViewModel : LevelSelectRootViewModelBase {
        
        public LevelSelectRootViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
