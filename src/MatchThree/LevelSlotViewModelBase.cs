/*
 * Gives each level slot two parameterless signals, UpdateLevelSlotView and LevelSelect, which are
 * created in Bind and listed by name in FillCommands. Only LevelSelect has an Execute helper here,
 * so any firing of UpdateLevelSlotView goes through its signal. The slot adds no properties and no
 * serialization of its own.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// A level slot on the level-select screen, with its refresh and select commands.
    /// </summary>
    public class LevelSlotViewModelBase : ViewModel {
        
        private Signal<UpdateLevelSlotViewCommand> _UpdateLevelSlotView;
        
        private Signal<LevelSelectCommand> _LevelSelect;
        
        public LevelSlotViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual Signal<UpdateLevelSlotViewCommand> UpdateLevelSlotView {
            get {
                return this._UpdateLevelSlotView;
            }
            set {
                this._UpdateLevelSlotView = value;
            }
        }
        
        public virtual Signal<LevelSelectCommand> LevelSelect {
            get {
                return this._LevelSelect;
            }
            set {
                this._LevelSelect = value;
            }
        }
        
        /// <summary>
        /// Both signals are null until this runs, so ExecuteLevelSelect and FillCommands need Bind
        /// to have run first.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.UpdateLevelSlotView = new Signal<UpdateLevelSlotViewCommand>(this);
            this.LevelSelect = new Signal<LevelSelectCommand>(this);
        }
        
        public virtual void ExecuteLevelSelect() {
            // Sends a fresh LevelSelectCommand that carries no data of its own.
            this.LevelSelect.OnNext(new LevelSelectCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("UpdateLevelSlotView", this.UpdateLevelSlotView) {
                        ParameterType = typeof(void)});
            // Both entries declare typeof(void), so neither command takes an argument.
            list.Add(new ViewModelCommandInfo("LevelSelect", this.LevelSelect) {
                        ParameterType = typeof(void)});
        }
    }
}
