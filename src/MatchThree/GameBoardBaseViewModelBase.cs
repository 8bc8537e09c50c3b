/*
 * Holds game board state as three observable values: a level descriptor, a playing flag and a busy
 * flag. It also holds six command signals, where GB_Init carries save data and the others carry
 * nothing. Bind must run first, because it creates every signal and value holder that the
 * accessors, Execute methods and serialization use. Each Execute method pushes a fresh command
 * object through its signal. Read and Write persist only the two boolean flags, while FillCommands
 * and FillProperties describe the same members to the framework by name.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    
    
    public class GameBoardBaseViewModelBase : ViewModel {
        
        /// <summary>
        /// Holder for the LevelDescriptor value; it stays null until Bind creates it or the setter
        /// assigns one, so the plain LevelDescriptor accessor throws a NullReferenceException if
        /// used earlier.
        /// </summary>
        private P<LevelBase> _LevelDescriptorProperty;
        
        private P<bool> _IsPlayingProperty;
        
        private P<bool> _BusyProperty;
        
        /// <summary>
        /// Signal fields are likewise null before Bind; each Execute method calls OnNext on one of
        /// them without checking.
        /// </summary>
        private Signal<GB_InitCommand> _GB_Init;
        
        private Signal<GB_ClearCommand> _GB_Clear;
        
        private Signal<GB_DoHintCommand> _GB_DoHint;
        
        private Signal<GB_WinCommand> _GB_Win;
        
        private Signal<GB_LoseCommand> _GB_Lose;
        
        private Signal<GB_DoUndoCommand> _GB_DoUndo;

        public GameBoardBaseViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Exposes the observable holder itself, for subscribing to changes; the plain
        /// LevelDescriptor property below reads and writes its Value.
        /// </summary>
        public virtual P<LevelBase> LevelDescriptorProperty {
            get {
                return this._LevelDescriptorProperty;
            }
            set {
                this._LevelDescriptorProperty = value;
            }
        }
        
        public virtual P<bool> IsPlayingProperty {
            get {
                return this._IsPlayingProperty;
            }
            set {
                this._IsPlayingProperty = value;
            }
        }
        
        public virtual P<bool> BusyProperty {
            get {
                return this._BusyProperty;
            }
            set {
                this._BusyProperty = value;
            }
        }
        
        /// <summary>
        /// Shortcut over LevelDescriptorProperty.Value, so replacing the holder through the setter
        /// above changes what this reads and writes.
        /// </summary>
        public virtual LevelBase LevelDescriptor {
            get {
                return this.LevelDescriptorProperty.Value;
            }
            set {
                this.LevelDescriptorProperty.Value = value;
            }
        }
        
        public virtual bool IsPlaying {
            get {
                return this.IsPlayingProperty.Value;
            }
            set {
                this.IsPlayingProperty.Value = value;
            }
        }
        
        public virtual bool Busy {
            get {
                return this.BusyProperty.Value;
            }
            set {
                this.BusyProperty.Value = value;
            }
        }
        
        /// <summary>
        /// ExecuteGB_Init sends through whatever signal this getter returns at that moment, so
        /// assigning a new signal here redirects later commands.
        /// </summary>
        public virtual Signal<GB_InitCommand> GB_Init {
            get {
                return this._GB_Init;
            }
            set {
                this._GB_Init = value;
            }
        }
        
        public virtual Signal<GB_ClearCommand> GB_Clear {
            get {
                return this._GB_Clear;
            }
            set {
                this._GB_Clear = value;
            }
        }
        
        public virtual Signal<GB_DoHintCommand> GB_DoHint {
            get {
                return this._GB_DoHint;
            }
            set {
                this._GB_DoHint = value;
            }
        }
        
        public virtual Signal<GB_WinCommand> GB_Win {
            get {
                return this._GB_Win;
            }
            set {
                this._GB_Win = value;
            }
        }
        
        public virtual Signal<GB_LoseCommand> GB_Lose {
            get {
                return this._GB_Lose;
            }
            set {
                this._GB_Lose = value;
            }
        }
        
        public virtual Signal<GB_DoUndoCommand> GB_DoUndo {
            get {
                return this._GB_DoUndo;
            }
            set {
                this._GB_DoUndo = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first; then the six signals and three value holders are created, each
        /// bound to this view model and named after its public wrapper property.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.GB_Init = new Signal<GB_InitCommand>(this);
            this.GB_Clear = new Signal<GB_ClearCommand>(this);
            this.GB_DoHint = new Signal<GB_DoHintCommand>(this);
            this.GB_Win = new Signal<GB_WinCommand>(this);
            this.GB_Lose = new Signal<GB_LoseCommand>(this);
            this.GB_DoUndo = new Signal<GB_DoUndoCommand>(this);
            this._LevelDescriptorProperty = new P<LevelBase>(this, "LevelDescriptor");
            this._IsPlayingProperty = new P<bool>(this, "IsPlaying");
            this._BusyProperty = new P<bool>(this, "Busy");
        }
        
        /// <summary>
        /// Wraps the save data as the Argument of a new GB_InitCommand and emits it; the argument
        /// is passed on unchecked, including when null.
        /// </summary>
        public virtual void ExecuteGB_Init(GameSaveBase argument) {
            this.GB_Init.OnNext(new GB_InitCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// This and each remaining Execute method emit a new, empty command object through their
        /// own signal.
        /// </summary>
        public virtual void ExecuteGB_Clear() {
            this.GB_Clear.OnNext(new GB_ClearCommand());
        }
        
        public virtual void ExecuteGB_DoHint() {
            this.GB_DoHint.OnNext(new GB_DoHintCommand());
        }
        
        public virtual void ExecuteGB_Win() {
            this.GB_Win.OnNext(new GB_WinCommand());
        }
        
        public virtual void ExecuteGB_Lose() {
            this.GB_Lose.OnNext(new GB_LoseCommand());
        }
        
        public virtual void ExecuteGB_DoUndo() {
            this.GB_DoUndo.OnNext(new GB_DoUndoCommand());
        }
        
        /// <summary>
        /// Restores only IsPlaying and Busy, with the same keys and order Write uses;
        /// LevelDescriptor keeps whatever value it had. It assigns through the wrappers, so Bind
        /// must already have run.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.IsPlaying = stream.DeserializeBool("IsPlaying");
            this.Busy = stream.DeserializeBool("Busy");
        }
        
        /// <summary>
        /// Keys here must stay in step with Read, or data written under an old key will not be
        /// found when loading.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsPlaying", this.IsPlaying);
            stream.SerializeBool("Busy", this.Busy);
        }
        
        /// <summary>
        /// Registers each signal under its name with its parameter type. GB_Init declares
        /// GameSaveBase to match ExecuteGB_Init, and the others declare void because they take no
        /// argument. The signal references are read at call time, so this depends on Bind having
        /// created them.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GB_Init", this.GB_Init) {
                        ParameterType = typeof(GameSaveBase)});
            list.Add(new ViewModelCommandInfo("GB_Clear", this.GB_Clear) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GB_DoHint", this.GB_DoHint) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GB_Win", this.GB_Win) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GB_Lose", this.GB_Lose) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GB_DoUndo", this.GB_DoUndo) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Lists the three value holders, passing the raw fields rather than the virtual accessors,
        /// each with four false flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._LevelDescriptorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsPlayingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BusyProperty, false, false, false, false));
        }
    }
}
