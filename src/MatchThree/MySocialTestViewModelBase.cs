namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// The social test screen; it has no properties or commands of its own (its view talks to MySocialService).
    /// </summary>
    public class MySocialTestViewModelBase : ViewModel {
        
        public MySocialTestViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
