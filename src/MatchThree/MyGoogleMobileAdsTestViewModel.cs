namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete mobile ads test view model; adds nothing to the base.
    /// </summary>
    public class MyGoogleMobileAdsTestViewModel : MyGoogleMobileAdsTestViewModelBase {
        
        public MyGoogleMobileAdsTestViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
