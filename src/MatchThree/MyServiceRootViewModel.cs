namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete service root view model; adds nothing to the base.
    /// </summary>
    public class MyServiceRootViewModel : MyServiceRootViewModelBase {
        
        public MyServiceRootViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
