namespace MatchThree {
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Concrete main menu root; it starts on the menu screen.
    /// </summary>
    public class MainMenuRootViewModel : MainMenuRootViewModelBase {
        
        public MainMenuRootViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The menu screen is set here, as the view model is made, so the root shows it even
        /// before any controller has initialized it.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.CurrentScreenType = typeof(MenuScreenViewModel);
        }
    }
}
