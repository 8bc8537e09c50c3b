namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete page view model; adds nothing to the base.
    /// </summary>
    public class PageViewModel : PageViewModelBase {
        
        public PageViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
