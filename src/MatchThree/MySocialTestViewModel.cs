namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete social test view model; adds nothing to the base.
    /// </summary>
    public class MySocialTestViewModel : MySocialTestViewModelBase {
        
        public MySocialTestViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
