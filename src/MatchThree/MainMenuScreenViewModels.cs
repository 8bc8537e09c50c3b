/*
 * Seven view model types, each with only a constructor that hands the event aggregator to
 * ViewModel. Since none adds members, a screen is told apart from another by its type alone, so
 * adding a screen means adding one more such class here.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// The main menu's screens. Each is only a name for a screen: MainMenuRootViewModel's
    /// CurrentScreenType holds one of these types, and none of them carries state.
    /// </summary>
    public class MenuScreenViewModel : ViewModel {
        
        /// <summary>
        /// No Bind or FillProperties override exists, so this view model exposes only what
        /// ViewModel itself registers.
        /// </summary>
        public MenuScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    
    /// <summary>
    /// Like the others here, it needs nothing but an aggregator to be built.
    /// </summary>
    public class CategorySelectScreenViewModel : ViewModel {
        
        public CategorySelectScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    
    public class LevelSelectScreenViewModel : ViewModel {
        
        public LevelSelectScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    
    public class PlayScreenViewModel : ViewModel {
        
        public PlayScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    
    public class SettingScreenViewModel : ViewModel {
        
        public SettingScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    
    public class InstructionScreenViewModel : ViewModel {
        
        public InstructionScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    
    public class LeaderBoardScreenViewModel : ViewModel {
        
        public LeaderBoardScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
