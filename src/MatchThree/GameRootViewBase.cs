namespace MatchThree
{
    
    /// <summary>
    /// Base view of every game root. It names the shared identifier "GameRootBase" and holds the
    /// level manager service that the bound UI components call.
    /// </summary>
    public class GameRootViewBase : uFrame.MVVM.ViewBase
    {
        
        /// <summary>
        /// Filled by uFrame injection when the kernel has loaded; null before that.
        /// </summary>
        [uFrame.IOC.Inject()]
        public LevelManagerService LevelManagerService { get; set; }
        
        public override string DefaultIdentifier {
            get {
                return "GameRootBase";
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(GameRootBaseViewModel);
            }
        }
        
        public GameRootBaseViewModel GameRootBase {
            get {
                return (GameRootBaseViewModel)this.ViewModelObject;
            }
        }
    }
}
