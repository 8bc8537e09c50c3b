namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// A page of the level-select screen; it has no properties or commands of its own.
    /// </summary>
    public class PageViewModelBase : ViewModel {
        
        public PageViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
