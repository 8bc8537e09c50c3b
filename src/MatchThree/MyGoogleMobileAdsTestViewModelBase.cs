namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// The mobile ads test screen; it has no properties or commands of its own.
    /// </summary>
    public class MyGoogleMobileAdsTestViewModelBase : ViewModel {
        
        public MyGoogleMobileAdsTestViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
