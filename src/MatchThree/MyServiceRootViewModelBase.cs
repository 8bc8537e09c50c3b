namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Root of the service test screens; it has no properties or commands of its own.
    /// </summary>
    public class MyServiceRootViewModelBase : ViewModel {
        
        public MyServiceRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
