namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Root of the main menu: the view model type of the screen being shown. A Type is not
    /// something the stream carries, so there is no Read or Write here.
    /// </summary>
    public class MainMenuRootViewModelBase : ViewModel {
        
        private P<System.Type> _CurrentScreenTypeProperty;
        
        public MainMenuRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<System.Type> CurrentScreenTypeProperty {
            get {
                return this._CurrentScreenTypeProperty;
            }
            set {
                this._CurrentScreenTypeProperty = value;
            }
        }
        
        public virtual System.Type CurrentScreenType {
            get {
                return this.CurrentScreenTypeProperty.Value;
            }
            set {
                this.CurrentScreenTypeProperty.Value = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._CurrentScreenTypeProperty = new P<System.Type>(this, "CurrentScreenType");
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._CurrentScreenTypeProperty, false, false, false, false));
        }
    }
}
