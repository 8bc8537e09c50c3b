namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete level slot view model; adds nothing to the base.
    /// </summary>
    public class LevelSlotViewModel : LevelSlotViewModelBase {
        
        public LevelSlotViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
