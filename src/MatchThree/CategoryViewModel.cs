namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete category view model; adds nothing to the base.
    /// </summary>
    public class CategoryViewModel : CategoryViewModelBase {
        
        public CategoryViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
