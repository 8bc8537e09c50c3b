namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete category group view model; adds nothing to the base.
    /// </summary>
    public class CategoryGroupViewModel : CategoryGroupViewModelBase {
        
        public CategoryGroupViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
