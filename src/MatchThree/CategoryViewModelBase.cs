/*
 * Holds one category's state as five P properties and a CategorySelect signal, all made in Bind;
 * the plain properties read and write through those P objects. ExecuteCategorySelect pushes a new
 * command into the signal. Read and Write move four of the five values under matching keys and in
 * the same order. FillCommands and FillProperties list the signal and all five properties for the
 * framework.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// A category on the level-select screen: whether it is shown, its group and index, whether
    /// it is unlocked and the category data it stands for, plus the select command.
    /// </summary>
    public class CategoryViewModelBase : ViewModel {
        
        /// <summary>
        /// Backing fields stay null until Bind. Each P is made with its property's name, e.g.
        /// "Active", which is the same string Read and Write use as the key.
        /// </summary>
        private P<bool> _ActiveProperty;
        
        private P<int> _GroupIdProperty;
        
        private P<int> _IdProperty;
        
        private P<bool> _IsUnlockedProperty;
        
        private P<CategoryBase> _DescriptorProperty;
        
        /// <summary>
        /// The signal holds no value of its own; it only passes on the commands
        /// ExecuteCategorySelect sends.
        /// </summary>
        private Signal<CategorySelectCommand> _CategorySelect;
        
        public CategoryViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<bool> ActiveProperty {
            get {
                return this._ActiveProperty;
            }
            set {
                this._ActiveProperty = value;
            }
        }
        
        public virtual P<int> GroupIdProperty {
            get {
                return this._GroupIdProperty;
            }
            set {
                this._GroupIdProperty = value;
            }
        }
        
        public virtual P<int> IdProperty {
            get {
                return this._IdProperty;
            }
            set {
                this._IdProperty = value;
            }
        }
        
        public virtual P<bool> IsUnlockedProperty {
            get {
                return this._IsUnlockedProperty;
            }
            set {
                this._IsUnlockedProperty = value;
            }
        }
        
        public virtual P<CategoryBase> DescriptorProperty {
            get {
                return this._DescriptorProperty;
            }
            set {
                this._DescriptorProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain property reads and writes Value on its P. Using one before Bind throws
        /// NullReferenceException, and each set goes through the P.
        /// </summary>
        public virtual bool Active {
            get {
                return this.ActiveProperty.Value;
            }
            set {
                this.ActiveProperty.Value = value;
            }
        }
        
        public virtual int GroupId {
            get {
                return this.GroupIdProperty.Value;
            }
            set {
                this.GroupIdProperty.Value = value;
            }
        }
        
        public virtual int Id {
            get {
                return this.IdProperty.Value;
            }
            set {
                this.IdProperty.Value = value;
            }
        }
        
        public virtual bool IsUnlocked {
            get {
                return this.IsUnlockedProperty.Value;
            }
            set {
                this.IsUnlockedProperty.Value = value;
            }
        }
        
        public virtual CategoryBase Descriptor {
            get {
                return this.DescriptorProperty.Value;
            }
            set {
                this.DescriptorProperty.Value = value;
            }
        }
        
        public virtual Signal<CategorySelectCommand> CategorySelect {
            get {
                return this._CategorySelect;
            }
            set {
                this._CategorySelect = value;
            }
        }
        
        /// <summary>
        /// The property and signal fields stay null until Bind runs.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // The signal is made before the properties. ExecuteCategorySelect called before Bind
            // would call OnNext on null.
            this.CategorySelect = new Signal<CategorySelectCommand>(this);
            this._ActiveProperty = new P<bool>(this, "Active");
            this._GroupIdProperty = new P<int>(this, "GroupId");
            this._IdProperty = new P<int>(this, "Id");
            this._IsUnlockedProperty = new P<bool>(this, "IsUnlocked");
            this._DescriptorProperty = new P<CategoryBase>(this, "Descriptor");
        }
        
        public virtual void ExecuteCategorySelect() {
            // Each call builds a new CategorySelectCommand with no fields set and hands it to the
            // signal's subscribers.
            this.CategorySelect.OnNext(new CategorySelectCommand());
        }
        
        /// <summary>
        /// Descriptor is never serialized and keeps whatever value it already holds.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Values are read in the order and under the keys that Write uses, so a stream from
            // Write restores Active, GroupId, Id and IsUnlocked exactly.
            this.Active = stream.DeserializeBool("Active");
            this.GroupId = stream.DeserializeInt("GroupId");
            this.Id = stream.DeserializeInt("Id");
            this.IsUnlocked = stream.DeserializeBool("IsUnlocked");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Four values are written. With Active true, GroupId 1, Id 3 and IsUnlocked false, a
            // later Read sets those same four values.
            stream.SerializeBool("Active", this.Active);
            stream.SerializeInt("GroupId", this.GroupId);
            stream.SerializeInt("Id", this.Id);
            stream.SerializeBool("IsUnlocked", this.IsUnlocked);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType void marks the command as taking no argument, matching
            // ExecuteCategorySelect's empty parameter list.
            list.Add(new ViewModelCommandInfo("CategorySelect", this.CategorySelect) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GroupIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsUnlockedProperty, false, false, false, false));
            // Descriptor is listed with the same flags as the other four, although it never goes
            // through Read or Write.
            list.Add(new ViewModelPropertyInfo(this._DescriptorProperty, false, false, false, false));
        }
    }
}
