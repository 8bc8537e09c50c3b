namespace MatchThree
{
    
    /// <summary>
    /// Base view of the social test screen; it holds the social service the view's buttons use.
    /// </summary>
    public class MySocialTestViewBase : uFrame.MVVM.ViewBase
    {
        
        /// <summary>
        /// Filled by uFrame injection when the kernel has loaded; null before that.
        /// </summary>
        [uFrame.IOC.Inject()]
        public MySocialService MySocialService { get; set; }
        
        public override System.Type ViewModelType {
            get {
                return typeof(MySocialTestViewModel);
            }
        }
        
        public MySocialTestViewModel MySocialTest {
            get {
                return (MySocialTestViewModel)this.ViewModelObject;
            }
        }
    }
}
