/*
 * Holds a game root's play state, hints left, limit kind and size, time used, and two values
 * derived from them, plus sixteen signals for the root's commands. Bind creates every P and
 * Signal, then subscribes so that each change to LimitType, nLimit or TimeCount reruns both Reset
 * methods, which store what the virtual Compute methods return. Execute methods wrap their
 * arguments in new commands and send them down the matching signal. Read and Write move four
 * values as ints. FillCommands and FillProperties describe every signal and property to the
 * framework.
 */
namespace MatchThree {
    using UniRx;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// State shared by every game root: play state, hints left, the limit (moves or time) and the
    /// time used, plus the game root commands. TimeProgressFillAmount and Seconds are computed:
    /// they are recomputed through ComputeTimeProgressFillAmount and ComputeSeconds whenever
    /// LimitType, nLimit or TimeCount is set.
    /// </summary>
    public class GameRootBaseViewModelBase : ViewModel {
        
        /// <summary>
        /// All twenty-three backing fields stay null until Bind. Before then, plain properties
        /// throw NullReferenceException, signal properties return null, and every Execute method
        /// throws.
        /// </summary>
        private P<GameState> _StateProperty;
        
        private P<int> _HintCountProperty;
        
        private P<LimitType> _LimitTypeProperty;
        
        /// <summary>
        /// nLimit, LimitType and TimeCount are the three sources of the computed values. Each gets
        /// two subscriptions in Bind, one per computed value.
        /// </summary>
        private P<int> _nLimitProperty;
        
        private P<float> _TimeCountProperty;
        
        /// <summary>
        /// The computed values live in ordinary P fields, so a direct set is possible;
        /// FillProperties marks them apart by their last flag.
        /// </summary>
        private P<float> _TimeProgressFillAmountProperty;
        
        private P<int> _SecondsProperty;
        
        /// <summary>
        /// Each Signal field carries one command class, and the Execute methods are the only code
        /// here that creates those commands.
        /// </summary>
        private Signal<GameRoot_ReplayCommand> _GameRoot_Replay;
        
        private Signal<GameRoot_ClearCommand> _GameRoot_Clear;
        
        private Signal<GameRoot_HintCommand> _GameRoot_Hint;
        
        private Signal<GameRoot_PauseCommand> _GameRoot_Pause;
        
        private Signal<GameRoot_ResumeCommand> _GameRoot_Resume;
        
        private Signal<GameRoot_ClearDataCommand> _GameRoot_ClearData;
        
        private Signal<GameRoot_PlayNextCommand> _GameRoot_PlayNext;
        
        private Signal<GameRoot_PlayPreviousCommand> _GameRoot_PlayPrevious;
        
        private Signal<GameRoot_UndoCommand> _GameRoot_Undo;
        
        private Signal<GameRoot_PlayCommand> _GameRoot_Play;
        
        private Signal<GameRoot_StartCommand> _GameRoot_Start;
        
        private Signal<GR_PlayACateGroupCommand> _GR_PlayACateGroup;
        
        private Signal<GameRoot_GameEndCommand> _GameRoot_GameEnd;
        
        private Signal<GameRoot_PlayEndlessCommand> _GameRoot_PlayEndless;
        
        private Signal<GameRoot_ContinueSaveCommand> _GameRoot_ContinueSave;
        
        private Signal<GameRoot_UseSkillCommand> _GameRoot_UseSkill;
        
        /// <summary>
        /// The aggregator goes to the base; nothing else is set until Bind.
        /// </summary>
        public GameRootBaseViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The P accessors are settable. Assigning a new P replaces the object while the
        /// subscriptions made in Bind stay on the old one, so a replaced LimitType, nLimit or
        /// TimeCount property no longer triggers the recompute.
        /// </summary>
        public virtual P<GameState> StateProperty {
            get {
                return this._StateProperty;
            }
            set {
                this._StateProperty = value;
            }
        }
        
        public virtual P<int> HintCountProperty {
            get {
                return this._HintCountProperty;
            }
            set {
                this._HintCountProperty = value;
            }
        }
        
        public virtual P<LimitType> LimitTypeProperty {
            get {
                return this._LimitTypeProperty;
            }
            set {
                this._LimitTypeProperty = value;
            }
        }
        
        public virtual P<int> nLimitProperty {
            get {
                return this._nLimitProperty;
            }
            set {
                this._nLimitProperty = value;
            }
        }
        
        public virtual P<float> TimeCountProperty {
            get {
                return this._TimeCountProperty;
            }
            set {
                this._TimeCountProperty = value;
            }
        }
        
        /// <summary>
        /// TimeProgressFillAmountProperty, like SecondsProperty, has no subscription here; only the
        /// three sources do.
        /// </summary>
        public virtual P<float> TimeProgressFillAmountProperty {
            get {
                return this._TimeProgressFillAmountProperty;
            }
            set {
                this._TimeProgressFillAmountProperty = value;
            }
        }
        
        public virtual P<int> SecondsProperty {
            get {
                return this._SecondsProperty;
            }
            set {
                this._SecondsProperty = value;
            }
        }
        
        /// <summary>
        /// Plain properties go through P.Value, so a set reaches the P's subscribers. Setting
        /// LimitType, for one, reruns both Reset methods.
        /// </summary>
        public virtual GameState State {
            get {
                return this.StateProperty.Value;
            }
            set {
                this.StateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// HintCount has no subscriptions here; it is stored and serialized as a plain int.
        /// </summary>
        public virtual int HintCount {
            get {
                return this.HintCountProperty.Value;
            }
            set {
                this.HintCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// LimitType has two members, Move and Time; as an enum it is written and read as 0 or 1.
        /// </summary>
        public virtual LimitType LimitType {
            get {
                return this.LimitTypeProperty.Value;
            }
            set {
                this.LimitTypeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Setting nLimit reruns ResetTimeProgressFillAmount and ResetSeconds; with the base
        /// Compute methods, both still come out 0.
        /// </summary>
        public virtual int nLimit {
            get {
                return this.nLimitProperty.Value;
            }
            set {
                this.nLimitProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Seconds used so far; a float so the fill amount is not an integer division.
        /// </summary>
        public virtual float TimeCount {
            get {
                return this.TimeCountProperty.Value;
            }
            set {
                this.TimeCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Computed: set by ResetTimeProgressFillAmount from ComputeTimeProgressFillAmount. A
        /// value set directly lasts until LimitType, nLimit or TimeCount next changes.
        /// </summary>
        public virtual float TimeProgressFillAmount {
            get {
                return this.TimeProgressFillAmountProperty.Value;
            }
            set {
                this.TimeProgressFillAmountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// As with TimeProgressFillAmount, a direct set holds only until LimitType, nLimit or
        /// TimeCount next changes and ResetSeconds runs.
        /// </summary>
        public virtual int Seconds {
            get {
                return this.SecondsProperty.Value;
            }
            set {
                this.SecondsProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Assigning a new Signal makes the Execute method send to the new one. Subscribers of the
        /// old one no longer receive commands, and FillCommands lists whichever signal is current
        /// when it runs.
        /// </summary>
        public virtual Signal<GameRoot_ReplayCommand> GameRoot_Replay {
            get {
                return this._GameRoot_Replay;
            }
            set {
                this._GameRoot_Replay = value;
            }
        }
        
        public virtual Signal<GameRoot_ClearCommand> GameRoot_Clear {
            get {
                return this._GameRoot_Clear;
            }
            set {
                this._GameRoot_Clear = value;
            }
        }
        
        public virtual Signal<GameRoot_HintCommand> GameRoot_Hint {
            get {
                return this._GameRoot_Hint;
            }
            set {
                this._GameRoot_Hint = value;
            }
        }
        
        public virtual Signal<GameRoot_PauseCommand> GameRoot_Pause {
            get {
                return this._GameRoot_Pause;
            }
            set {
                this._GameRoot_Pause = value;
            }
        }
        
        public virtual Signal<GameRoot_ResumeCommand> GameRoot_Resume {
            get {
                return this._GameRoot_Resume;
            }
            set {
                this._GameRoot_Resume = value;
            }
        }
        
        public virtual Signal<GameRoot_ClearDataCommand> GameRoot_ClearData {
            get {
                return this._GameRoot_ClearData;
            }
            set {
                this._GameRoot_ClearData = value;
            }
        }
        
        public virtual Signal<GameRoot_PlayNextCommand> GameRoot_PlayNext {
            get {
                return this._GameRoot_PlayNext;
            }
            set {
                this._GameRoot_PlayNext = value;
            }
        }
        
        public virtual Signal<GameRoot_PlayPreviousCommand> GameRoot_PlayPrevious {
            get {
                return this._GameRoot_PlayPrevious;
            }
            set {
                this._GameRoot_PlayPrevious = value;
            }
        }
        
        public virtual Signal<GameRoot_UndoCommand> GameRoot_Undo {
            get {
                return this._GameRoot_Undo;
            }
            set {
                this._GameRoot_Undo = value;
            }
        }
        
        public virtual Signal<GameRoot_PlayCommand> GameRoot_Play {
            get {
                return this._GameRoot_Play;
            }
            set {
                this._GameRoot_Play = value;
            }
        }
        
        public virtual Signal<GameRoot_StartCommand> GameRoot_Start {
            get {
                return this._GameRoot_Start;
            }
            set {
                this._GameRoot_Start = value;
            }
        }
        
        /// <summary>
        /// Its name in FillCommands is the same string, GR_PlayACateGroup, without the GameRoot_
        /// prefix the others use.
        /// </summary>
        public virtual Signal<GR_PlayACateGroupCommand> GR_PlayACateGroup {
            get {
                return this._GR_PlayACateGroup;
            }
            set {
                this._GR_PlayACateGroup = value;
            }
        }
        
        public virtual Signal<GameRoot_GameEndCommand> GameRoot_GameEnd {
            get {
                return this._GameRoot_GameEnd;
            }
            set {
                this._GameRoot_GameEnd = value;
            }
        }
        
        public virtual Signal<GameRoot_PlayEndlessCommand> GameRoot_PlayEndless {
            get {
                return this._GameRoot_PlayEndless;
            }
            set {
                this._GameRoot_PlayEndless = value;
            }
        }
        
        public virtual Signal<GameRoot_ContinueSaveCommand> GameRoot_ContinueSave {
            get {
                return this._GameRoot_ContinueSave;
            }
            set {
                this._GameRoot_ContinueSave = value;
            }
        }
        
        public virtual Signal<GameRoot_UseSkillCommand> GameRoot_UseSkill {
            get {
                return this._GameRoot_UseSkill;
            }
            set {
                this._GameRoot_UseSkill = value;
            }
        }
        
        /// <summary>
        /// Every property exists before the computed values are first worked out, because the
        /// Compute overrides read LimitType, nLimit and TimeCount. P does not send its current
        /// value on Subscribe, so each computed value is also worked out once here.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Signals come first, each owned by this view model; until they exist, every Execute
            // method would call OnNext on null.
            this.GameRoot_Replay = new Signal<GameRoot_ReplayCommand>(this);
            this.GameRoot_Clear = new Signal<GameRoot_ClearCommand>(this);
            this.GameRoot_Hint = new Signal<GameRoot_HintCommand>(this);
            this.GameRoot_Pause = new Signal<GameRoot_PauseCommand>(this);
            this.GameRoot_Resume = new Signal<GameRoot_ResumeCommand>(this);
            this.GameRoot_ClearData = new Signal<GameRoot_ClearDataCommand>(this);
            this.GameRoot_PlayNext = new Signal<GameRoot_PlayNextCommand>(this);
            this.GameRoot_PlayPrevious = new Signal<GameRoot_PlayPreviousCommand>(this);
            this.GameRoot_Undo = new Signal<GameRoot_UndoCommand>(this);
            this.GameRoot_Play = new Signal<GameRoot_PlayCommand>(this);
            this.GameRoot_Start = new Signal<GameRoot_StartCommand>(this);
            this.GR_PlayACateGroup = new Signal<GR_PlayACateGroupCommand>(this);
            this.GameRoot_GameEnd = new Signal<GameRoot_GameEndCommand>(this);
            this.GameRoot_PlayEndless = new Signal<GameRoot_PlayEndlessCommand>(this);
            this.GameRoot_ContinueSave = new Signal<GameRoot_ContinueSaveCommand>(this);
            this.GameRoot_UseSkill = new Signal<GameRoot_UseSkillCommand>(this);
            // Each P gets its property's name, e.g. "State". For the four serialized properties,
            // this is the same string Read and Write use as the key.
            this._StateProperty = new P<GameState>(this, "State");
            this._HintCountProperty = new P<int>(this, "HintCount");
            this._LimitTypeProperty = new P<LimitType>(this, "LimitType");
            this._nLimitProperty = new P<int>(this, "nLimit");
            this._TimeCountProperty = new P<float>(this, "TimeCount");
            this._TimeProgressFillAmountProperty = new P<float>(this, "TimeProgressFillAmount");
            this._SecondsProperty = new P<int>(this, "Seconds");
            // Subscriptions must follow the seven P creations because Subscribe is called on the
            // fields. Setting TimeCount to 12.5 fires its two subscriptions, so
            // ResetTimeProgressFillAmount and ResetSeconds each run once and store what the
            // Compute methods derive from the new value.
            this._LimitTypeProperty.Subscribe(_ => this.ResetTimeProgressFillAmount());
            this._nLimitProperty.Subscribe(_ => this.ResetTimeProgressFillAmount());
            this._TimeCountProperty.Subscribe(_ => this.ResetTimeProgressFillAmount());
            this._LimitTypeProperty.Subscribe(_ => this.ResetSeconds());
            this._nLimitProperty.Subscribe(_ => this.ResetSeconds());
            this._TimeCountProperty.Subscribe(_ => this.ResetSeconds());
            // An override of either Compute method runs here on the values the properties hold
            // just after creation, before anything has set them, and must cope with those values.
            this.ResetTimeProgressFillAmount();
            this.ResetSeconds();
        }
        
        /// <summary>
        /// The result is stored through the TimeProgressFillAmount setter, so it passes through its
        /// P like any other set.
        /// </summary>
        public virtual void ResetTimeProgressFillAmount() {
            this.TimeProgressFillAmount = this.ComputeTimeProgressFillAmount();
        }
        
        /// <summary>
        /// Returns 0 here, so without an override the fill amount is 0 whatever the limit and time
        /// used.
        /// </summary>
        public virtual float ComputeTimeProgressFillAmount() {
            return default(float);
        }
        
        /// <summary>
        /// Same pattern for Seconds: the virtual Compute result is stored through the Seconds
        /// setter.
        /// </summary>
        public virtual void ResetSeconds() {
            this.Seconds = this.ComputeSeconds();
        }
        
        /// <summary>
        /// Returns 0 here; an override derives Seconds from LimitType, nLimit and TimeCount.
        /// </summary>
        public virtual int ComputeSeconds() {
            return default(int);
        }
        
        /// <summary>
        /// Each no-argument Execute sends a new command object, so no two calls share an instance.
        /// </summary>
        public virtual void ExecuteGameRoot_Replay() {
            this.GameRoot_Replay.OnNext(new GameRoot_ReplayCommand());
        }
        
        public virtual void ExecuteGameRoot_Clear() {
            this.GameRoot_Clear.OnNext(new GameRoot_ClearCommand());
        }
        
        public virtual void ExecuteGameRoot_Hint() {
            this.GameRoot_Hint.OnNext(new GameRoot_HintCommand());
        }
        
        public virtual void ExecuteGameRoot_Pause() {
            this.GameRoot_Pause.OnNext(new GameRoot_PauseCommand());
        }
        
        public virtual void ExecuteGameRoot_Resume() {
            this.GameRoot_Resume.OnNext(new GameRoot_ResumeCommand());
        }
        
        public virtual void ExecuteGameRoot_ClearData() {
            this.GameRoot_ClearData.OnNext(new GameRoot_ClearDataCommand());
        }
        
        public virtual void ExecuteGameRoot_PlayNext() {
            this.GameRoot_PlayNext.OnNext(new GameRoot_PlayNextCommand());
        }
        
        public virtual void ExecuteGameRoot_PlayPrevious() {
            this.GameRoot_PlayPrevious.OnNext(new GameRoot_PlayPreviousCommand());
        }
        
        public virtual void ExecuteGameRoot_Undo() {
            this.GameRoot_Undo.OnNext(new GameRoot_UndoCommand());
        }
        
        public virtual void ExecuteGameRoot_Play() {
            this.GameRoot_Play.OnNext(new GameRoot_PlayCommand());
        }
        
        /// <summary>
        /// The argument is passed on as given, null included; a null save reaches subscribers as a
        /// null Argument.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameSaveBase argument) {
            this.GameRoot_Start.OnNext(new GameRoot_StartCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteGR_PlayACateGroup(CategoryGroup argument) {
            this.GR_PlayACateGroup.OnNext(new GR_PlayACateGroupCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// GameEnd carries the GameResult as given; nothing here checks it.
        /// </summary>
        public virtual void ExecuteGameRoot_GameEnd(GameResult argument) {
            this.GameRoot_GameEnd.OnNext(new GameRoot_GameEndCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// The int and bool arguments of PlayEndless and ContinueSave are copied into the command
        /// when it is built.
        /// </summary>
        public virtual void ExecuteGameRoot_PlayEndless(int argument) {
            this.GameRoot_PlayEndless.OnNext(new GameRoot_PlayEndlessCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteGameRoot_ContinueSave(bool argument) {
            this.GameRoot_ContinueSave.OnNext(new GameRoot_ContinueSaveCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Sends the skill's view model itself, so subscribers see the same object the caller
        /// holds.
        /// </summary>
        public virtual void ExecuteGameRoot_UseSkill(SkillBaseViewModel argument) {
            this.GameRoot_UseSkill.OnNext(new GameRoot_UseSkillCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// TimeCount is not read (the stream carries ints and bools), and the computed values are
        /// worked out again from what is read. Enums are stored as their integer values.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Enums come back from ints by cast: a stored 1 gives GameState.Pause and, for
            // LimitType, Time. The cast checks no range, so an int with no member is kept as that
            // raw value.
            this.State = (MatchThree.GameState)stream.DeserializeInt("State");
            this.HintCount = stream.DeserializeInt("HintCount");
            // LimitType is set before nLimit, so the last recompute triggered by these sets sees
            // both new values.
            this.LimitType = (MatchThree.LimitType)stream.DeserializeInt("LimitType");
            this.nLimit = stream.DeserializeInt("nLimit");
        }
        
        /// <summary>
        /// Writes four ints under the keys Read expects. TimeCount and the two computed values are
        /// not written, so a round trip carries no elapsed time.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            // base.Write runs first, as base.Read does in Read, so the base values come before
            // these in the stream.
            base.Write(stream);
            // GameState.Pause goes out as 1 and LimitType.Move as 0.
            stream.SerializeInt("State", (int)this.State);
            stream.SerializeInt("HintCount", this.HintCount);
            stream.SerializeInt("LimitType", (int)this.LimitType);
            stream.SerializeInt("nLimit", this.nLimit);
        }
        
        /// <summary>
        /// Lists all sixteen signals under their field names. The ten that take no argument use
        /// typeof(void); the six others use the type their Execute method takes.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GameRoot_Replay", this.GameRoot_Replay) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_Clear", this.GameRoot_Clear) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_Hint", this.GameRoot_Hint) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_Pause", this.GameRoot_Pause) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_Resume", this.GameRoot_Resume) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_ClearData", this.GameRoot_ClearData) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_PlayNext", this.GameRoot_PlayNext) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_PlayPrevious", this.GameRoot_PlayPrevious) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_Undo", this.GameRoot_Undo) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameRoot_Play", this.GameRoot_Play) {
                        ParameterType = typeof(void)});
            // The listed type matches the Execute parameter: GameSaveBase for GameRoot_Start, and
            // so on down to SkillBaseViewModel for GameRoot_UseSkill.
            list.Add(new ViewModelCommandInfo("GameRoot_Start", this.GameRoot_Start) {
                        ParameterType = typeof(GameSaveBase)});
            list.Add(new ViewModelCommandInfo("GR_PlayACateGroup", this.GR_PlayACateGroup) {
                        ParameterType = typeof(CategoryGroup)});
            list.Add(new ViewModelCommandInfo("GameRoot_GameEnd", this.GameRoot_GameEnd) {
                        ParameterType = typeof(GameResult)});
            list.Add(new ViewModelCommandInfo("GameRoot_PlayEndless", this.GameRoot_PlayEndless) {
                        ParameterType = typeof(int)});
            list.Add(new ViewModelCommandInfo("GameRoot_ContinueSave", this.GameRoot_ContinueSave) {
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("GameRoot_UseSkill", this.GameRoot_UseSkill) {
                        ParameterType = typeof(SkillBaseViewModel)});
        }
        
        /// <summary>
        /// Lists all seven properties. The fourth flag is true only for State and LimitType, the
        /// two enum properties. The fifth is true only for TimeProgressFillAmount and Seconds, the
        /// two computed ones.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._StateProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._HintCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LimitTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._nLimitProperty, false, false, false, false));
            // TimeCount is listed like the other plain properties, although Read and Write skip
            // it.
            list.Add(new ViewModelPropertyInfo(this._TimeCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TimeProgressFillAmountProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(this._SecondsProperty, false, false, false, true));
        }
    }
}
