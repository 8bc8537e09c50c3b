/*
 * Holds skill state as observable Id, Price, IsUsing and Usable values, plus one GameRoot_SkillUse
 * command signal that takes no argument. Bind creates the signal and the four holders, and
 * everything else reads through them, so it must run before any accessor, Execute call or Read.
 * All four values round-trip through Read and Write, and FillCommands and FillProperties list the
 * same members for the framework.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    
    
    public class SkillBaseViewModelBase : ViewModel {
        
        /// <summary>
        /// Null until Bind runs or a setter assigns one; Id and the other plain accessors
        /// dereference these holders directly.
        /// </summary>
        private P<int> _IdProperty;
        
        private P<int> _PriceProperty;
        
        private P<bool> _IsUsingProperty;
        
        private P<bool> _UsableProperty;
        
        private Signal<GameRoot_SkillUseCommand> _GameRoot_SkillUse;

        public SkillBaseViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Returns the observable holder for subscribing to changes; Id below is a shortcut to its
        /// Value.
        /// </summary>
        public virtual P<int> IdProperty {
            get {
                return this._IdProperty;
            }
            set {
                this._IdProperty = value;
            }
        }
        
        public virtual P<int> PriceProperty {
            get {
                return this._PriceProperty;
            }
            set {
                this._PriceProperty = value;
            }
        }
        
        public virtual P<bool> IsUsingProperty {
            get {
                return this._IsUsingProperty;
            }
            set {
                this._IsUsingProperty = value;
            }
        }
        
        public virtual P<bool> UsableProperty {
            get {
                return this._UsableProperty;
            }
            set {
                this._UsableProperty = value;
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
        
        public virtual int Price {
            get {
                return this.PriceProperty.Value;
            }
            set {
                this.PriceProperty.Value = value;
            }
        }
        
        public virtual bool IsUsing {
            get {
                return this.IsUsingProperty.Value;
            }
            set {
                this.IsUsingProperty.Value = value;
            }
        }
        
        public virtual bool Usable {
            get {
                return this.UsableProperty.Value;
            }
            set {
                this.UsableProperty.Value = value;
            }
        }
        
        public virtual Signal<GameRoot_SkillUseCommand> GameRoot_SkillUse {
            get {
                return this._GameRoot_SkillUse;
            }
            set {
                this._GameRoot_SkillUse = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs before the signal and the four holders are created, each named after its
        /// public wrapper property.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.GameRoot_SkillUse = new Signal<GameRoot_SkillUseCommand>(this);
            this._IdProperty = new P<int>(this, "Id");
            this._PriceProperty = new P<int>(this, "Price");
            this._IsUsingProperty = new P<bool>(this, "IsUsing");
            this._UsableProperty = new P<bool>(this, "Usable");
        }
        
        /// <summary>
        /// Emits a new, empty command through the signal; nothing on this view model changes here,
        /// including IsUsing and Usable.
        /// </summary>
        public virtual void ExecuteGameRoot_SkillUse() {
            this.GameRoot_SkillUse.OnNext(new GameRoot_SkillUseCommand());
        }
        
        /// <summary>
        /// Reads the four values with the same keys and in the same order Write uses; assigning
        /// through the wrappers needs Bind to have run.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Id = stream.DeserializeInt("Id");
            this.Price = stream.DeserializeInt("Price");
            this.IsUsing = stream.DeserializeBool("IsUsing");
            this.Usable = stream.DeserializeBool("Usable");
        }
        
        /// <summary>
        /// Keys must stay in step with Read, or a value written under an old key will not be found
        /// on load.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("Id", this.Id);
            stream.SerializeInt("Price", this.Price);
            stream.SerializeBool("IsUsing", this.IsUsing);
            stream.SerializeBool("Usable", this.Usable);
        }
        
        /// <summary>
        /// Declares the single command with a void parameter type, matching the argument-less
        /// ExecuteGameRoot_SkillUse, and captures the signal present at call time.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GameRoot_SkillUse", this.GameRoot_SkillUse) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Passes the raw holder fields, each with four false flags, in the same order Bind creates
        /// them.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PriceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsUsingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._UsableProperty, false, false, false, false));
        }
    }
}
