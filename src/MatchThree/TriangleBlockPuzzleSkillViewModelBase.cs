/*
 * Holds the bindable state of a puzzle skill (type, price, two usage flags and a displayed score)
 * as P<T> objects behind plain value accessors, plus one TB_SkillUse signal. Bind creates the
 * property objects and the signal, so it has to run before any accessor or ExecuteTB_SkillUse.
 * Read and Write round-trip all five values under the same keys with no deep-serialization branch.
 * FillCommands and FillProperties register the signal and the properties with the base ViewModel.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree
{
    public class TriangleBlockPuzzleSkillViewModelBase : ViewModel
    {
    
        public TriangleBlockPuzzleSkillViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    
        /// <summary>
        /// Backing fields for the property objects, each null until Bind assigns it.
        /// </summary>
        private P<TriangleSkillEnum> _SkillTypeProperty;
    
        private P<int> _PriceProperty;
    
        private P<bool> _IsUsingProperty;
    
        private P<bool> _UsableProperty;
    
        private P<int> _DisplayScoreProperty;
    
        public virtual P<TriangleSkillEnum> SkillTypeProperty
        {
            get
            {
                return _SkillTypeProperty;
            }
            set
            {
                _SkillTypeProperty = value;
            }
        }
    
        public virtual P<int> PriceProperty
        {
            get
            {
                return _PriceProperty;
            }
            set
            {
                _PriceProperty = value;
            }
        }
    
        public virtual P<bool> IsUsingProperty
        {
            get
            {
                return _IsUsingProperty;
            }
            set
            {
                _IsUsingProperty = value;
            }
        }
    
        public virtual P<bool> UsableProperty
        {
            get
            {
                return _UsableProperty;
            }
            set
            {
                _UsableProperty = value;
            }
        }
    
        public virtual P<int> DisplayScoreProperty
        {
            get
            {
                return _DisplayScoreProperty;
            }
            set
            {
                _DisplayScoreProperty = value;
            }
        }
    
        /// <summary>
        /// Like every value accessor here, this dereferences the property object, so it throws if
        /// used before Bind.
        /// </summary>
        public virtual TriangleSkillEnum SkillType
        {
            get
            {
                return SkillTypeProperty.Value;
            }
            set
            {
                SkillTypeProperty.Value = value;
            }
        }
    
        public virtual int Price
        {
            get
            {
                return PriceProperty.Value;
            }
            set
            {
                PriceProperty.Value = value;
            }
        }
    
        public virtual bool IsUsing
        {
            get
            {
                return IsUsingProperty.Value;
            }
            set
            {
                IsUsingProperty.Value = value;
            }
        }
    
        public virtual bool Usable
        {
            get
            {
                return UsableProperty.Value;
            }
            set
            {
                UsableProperty.Value = value;
            }
        }
    
        public virtual int DisplayScore
        {
            get
            {
                return DisplayScoreProperty.Value;
            }
            set
            {
                DisplayScoreProperty.Value = value;
            }
        }
    
        /// <summary>
        /// Recreates the signal and all five property objects each time it runs, which discards any
        /// earlier values.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.TB_SkillUse = new Signal<TB_SkillUseCommand>(this);;
            _SkillTypeProperty = new P<TriangleSkillEnum>(this , "SkillType");
            _PriceProperty = new P<int>(this , "Price");
            _IsUsingProperty = new P<bool>(this , "IsUsing");
            _UsableProperty = new P<bool>(this , "Usable");
            _DisplayScoreProperty = new P<int>(this , "DisplayScore");
        }

        public virtual Signal<TB_SkillUseCommand> TB_SkillUse
        {
            get;
            set;
        }

        /// <summary>
        /// Sends an empty TB_SkillUseCommand through the signal created in Bind.
        /// </summary>
        public virtual void ExecuteTB_SkillUse()
        {
            TB_SkillUse.OnNext(new TB_SkillUseCommand(){
                }
            );
        }

        /// <summary>
        /// Unlike the block item, this method reads every value regardless of DeepSerialize.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // SkillType is stored as an int and cast straight back to TriangleSkillEnum without a
            // range check, so a stored number with no matching member still loads as that number.
            SkillType = (MatchThree.TriangleSkillEnum)stream.DeserializeInt("SkillType");
            Price = stream.DeserializeInt("Price");
            IsUsing = stream.DeserializeBool("IsUsing");
            Usable = stream.DeserializeBool("Usable");
            DisplayScore = stream.DeserializeInt("DisplayScore");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // The enum is written through its underlying int, the form the cast in Read expects.
            stream.SerializeInt("SkillType", (Int32)SkillType);
            stream.SerializeInt("Price", Price);
            stream.SerializeBool("IsUsing", IsUsing);
            stream.SerializeBool("Usable", Usable);
            stream.SerializeInt("DisplayScore", DisplayScore);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Recorded with a void parameter type, matching that ExecuteTB_SkillUse takes no
            // argument.
            list.Add(new ViewModelCommandInfo("TB_SkillUse", TB_SkillUse){ParameterType=typeof(void),});
        }

        /// <summary>
        /// Reads the backing fields directly, so it has to run after Bind to see the created
        /// objects.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The third flag is set only on SkillType, the one enum-typed property and also the
            // one serialized through an int cast.
            list.Add(new ViewModelPropertyInfo(_SkillTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsUsingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_UsableProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DisplayScoreProperty, false, false, false, false));
        }
    }
}
