/*
 * Game root view model that holds the best score, the skill being chosen, a hint flag, the skills
 * on offer and the score-tween signal. Bind creates every wrapper, collection and the signal, so
 * the typed properties, ExecuteTB_TweenScore, Read and Write only work after Bind has run. Read
 * and Write save and load the same keys in the same order. FillCommands and FillProperties list
 * the signal and the four members for the framework, and each first adds the entries from
 * GameRootBaseViewModel.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// The triangle-block puzzle's game root: best score, the skill being chosen, whether a hint
    /// should be used, the skills on offer, and the command that tweens the score.
    /// </summary>
    public class TriangleBlockPuzzleRootViewModelBase : GameRootBaseViewModel
    {
    
        /// <summary>
        /// The constructor only hands the aggregator to the base, so no wrapper exists yet.
        /// </summary>
        public TriangleBlockPuzzleRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    
        /// <summary>
        /// These backing fields stay null until Bind replaces them, and so do the wrapper
        /// properties that return them.
        /// </summary>
        private P<int> _BestScoreProperty;
    
        private P<TriangleBlockPuzzleSkillViewModel> _ChoosingSkillProperty;
    
        private P<bool> _ShouldUseHintProperty;
    
        private ModelCollection<TriangleBlockPuzzleSkillViewModel> _HexaSkills;
    
        public virtual P<int> BestScoreProperty
        {
            get
            {
                return _BestScoreProperty;
            }
            set
            {
                _BestScoreProperty = value;
            }
        }
    
        public virtual P<TriangleBlockPuzzleSkillViewModel> ChoosingSkillProperty
        {
            get
            {
                return _ChoosingSkillProperty;
            }
            set
            {
                _ChoosingSkillProperty = value;
            }
        }
    
        public virtual P<bool> ShouldUseHintProperty
        {
            get
            {
                return _ShouldUseHintProperty;
            }
            set
            {
                _ShouldUseHintProperty = value;
            }
        }
    
        /// <summary>
        /// BestScore reads and writes through the virtual BestScoreProperty rather than the field,
        /// so an override of the wrapper property also changes what BestScore sees. Using it before
        /// Bind throws a NullReferenceException.
        /// </summary>
        public virtual int BestScore
        {
            get
            {
                return BestScoreProperty.Value;
            }
            set
            {
                BestScoreProperty.Value = value;
            }
        }
    
        public virtual TriangleBlockPuzzleSkillViewModel ChoosingSkill
        {
            get
            {
                return ChoosingSkillProperty.Value;
            }
            set
            {
                ChoosingSkillProperty.Value = value;
            }
        }
    
        public virtual bool ShouldUseHint
        {
            get
            {
                return ShouldUseHintProperty.Value;
            }
            set
            {
                ShouldUseHintProperty.Value = value;
            }
        }
    
        /// <summary>
        /// Replacing HexaSkills through this setter swaps the whole collection, and a later Read
        /// clears and refills whichever collection is current at that point.
        /// </summary>
        public virtual ModelCollection<TriangleBlockPuzzleSkillViewModel> HexaSkills
        {
            get
            {
                return _HexaSkills;
            }
            set
            {
                _HexaSkills = value;
            }
        }
    
        /// <summary>
        /// base.Bind runs first. The signals, wrappers and collections are created here and are
        /// null before it.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The controller's InitializeTriangleBlockPuzzleRoot sets this signal's Action, so the
            // signal must exist before the controller initializes the view model.
            this.TB_TweenScore = new Signal<TB_TweenScoreCommand>(this);
            // Each wrapper's name matches its public property and the key that Read and Write use.
            _BestScoreProperty = new P<int>(this, "BestScore");
            _ChoosingSkillProperty = new P<TriangleBlockPuzzleSkillViewModel>(this, "ChoosingSkill");
            _ShouldUseHintProperty = new P<bool>(this, "ShouldUseHint");
            _HexaSkills = new ModelCollection<TriangleBlockPuzzleSkillViewModel>(this, "HexaSkills");
        }

        public virtual Signal<TB_TweenScoreCommand> TB_TweenScore
        {
            get;
            set;
        }

        public virtual void ExecuteTB_TweenScore()
        {
            // Each call sends a new command that carries no data. The controller's handler casts
            // command.Sender to the root view model, and the base TB_TweenScore does nothing with
            // it.
            TB_TweenScore.OnNext(new TB_TweenScoreCommand());
        }

        /// <summary>
        /// ChoosingSkill and HexaSkills are read only from deep streams (Write checks the same
        /// flag); a read replaces the skills rather than appending to them.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // base.Read runs first, mirroring base.Write, so the base's keys come before these
            // ones.
            BestScore = stream.DeserializeInt("BestScore");
            if (stream.DeepSerialize) {
                ChoosingSkill = stream.DeserializeObject<TriangleBlockPuzzleSkillViewModel>("ChoosingSkill");
            }
            ShouldUseHint = stream.DeserializeBool("ShouldUseHint");
            if (stream.DeepSerialize) {
                // Clearing first means two deep reads in a row leave one set of skills, not two.
                HexaSkills.Clear();
                HexaSkills.AddRange(stream.DeserializeObjectArray<TriangleBlockPuzzleSkillViewModel>("HexaSkills"));
            }
        }

        /// <summary>
        /// Must stay in step with Read: the same keys and the same DeepSerialize checks.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("BestScore", BestScore);
            if (stream.DeepSerialize) {
                stream.SerializeObject("ChoosingSkill", ChoosingSkill);
            }
            stream.SerializeBool("ShouldUseHint", ShouldUseHint);
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockPuzzleSkillViewModel>("HexaSkills", HexaSkills);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType is void because ExecuteTB_TweenScore takes no argument.
            list.Add(new ViewModelCommandInfo("TB_TweenScore", TB_TweenScore){ParameterType=typeof(void),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The second flag is true only for ChoosingSkill and HexaSkills, the two members that
            // hold skill view models. The third flag is true only for HexaSkills, the collection.
            list.Add(new ViewModelPropertyInfo(_BestScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ChoosingSkillProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ShouldUseHintProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HexaSkills, true, true, false, false));
        }
    }
}
