/*
 * Holds the level-select root's category group collection and an InitCategories signal, both
 * created in Bind. The kernel's LevelManagerService fires that signal through
 * ExecuteInitCategories after loading the player's data. Read and Write carry the groups under one
 * key, and only on deep streams. FillCommands and FillProperties expose the signal and the
 * collection to uFrame by name.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// Root of the level-select screen: the category groups and the command that fills them.
    /// </summary>
    public class LevelSelectRootViewModelBase : ViewModel {
        
        private ModelCollection<CategoryGroupViewModel> _CategoryGroups;
        
        private Signal<InitCategoriesCommand> _InitCategories;
        
        public LevelSelectRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual ModelCollection<CategoryGroupViewModel> CategoryGroups {
            get {
                return this._CategoryGroups;
            }
            set {
                this._CategoryGroups = value;
            }
        }
        
        public virtual Signal<InitCategoriesCommand> InitCategories {
            get {
                return this._InitCategories;
            }
            set {
                this._InitCategories = value;
            }
        }
        
        /// <summary>
        /// Both members stay null until this runs, so ExecuteInitCategories, serialization and the
        /// Fill methods need Bind to have run first.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.InitCategories = new Signal<InitCategoriesCommand>(this);
            // The name given to the collection is the same key that Read and Write use for the
            // groups.
            this._CategoryGroups = new ModelCollection<CategoryGroupViewModel>(this, "CategoryGroups");
        }
        
        public virtual void ExecuteInitCategories() {
            // Each call sends a new command with no payload; whatever subscribes to the signal
            // does the actual filling.
            this.InitCategories.OnNext(new InitCategoriesCommand());
        }
        
        /// <summary>
        /// The groups are read only from deep streams, replacing the ones held.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // A shallow stream leaves the held groups untouched, which matches Write, since Write
            // writes no groups to it.
            if (stream.DeepSerialize) {
                this.CategoryGroups.Clear();
                this.CategoryGroups.AddRange(stream.DeserializeObjectArray<CategoryGroupViewModel>("CategoryGroups"));
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeArray<CategoryGroupViewModel>("CategoryGroups", this.CategoryGroups);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // typeof(void) marks the command as taking no argument.
            list.Add(new ViewModelCommandInfo("InitCategories", this.InitCategories) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._CategoryGroups, true, true, false, false));
        }
    }
}
