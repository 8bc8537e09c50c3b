/*
 * Holds the bindable state of one tile of a triangle block as P<T> objects behind value accessors,
 * plus a TB_Eat signal. That state covers the active and display flags, hint and glow, position,
 * value, alignment, a two-dimensional bool map, color and two view references. Bind creates every
 * property object and the signal, so the accessors and ExecuteTB_Eat only work after it. Read and
 * Write round-trip the flags, Value, Align and Color, while Point, ParentMap, ItemView and View
 * are registered for binding but never serialized. GetATile in the block item view model sets
 * Active and Display on pooled tiles of this type.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree
{
    /// <summary>
    /// The partial TriangleBlockTileViewModel extends this class and adds nothing of its own.
    /// </summary>
    public class TriangleBlockTileViewModelBase : ViewModel
    {
    
        public TriangleBlockTileViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    
        /// <summary>
        /// Backing fields for the property objects, each null until Bind assigns it.
        /// </summary>
        private P<bool> _ActiveProperty;
    
        private P<bool> _DisplayProperty;
    
        private P<bool> _IsHintProperty;
    
        private P<Point> _PointProperty;
    
        private P<int> _ValueProperty;
    
        private P<PointAlign> _AlignProperty;
    
        /// <summary>
        /// Holds a reference to a bool[,]; writing cells of that array changes it in place without
        /// calling ParentMap's setter, so only assigning a new array passes through the property
        /// object.
        /// </summary>
        private P<bool[,]> _ParentMapProperty;
    
        private P<TriangleBlockItemView> _ItemViewProperty;
    
        private P<ViewBase> _ViewProperty;
    
        private P<int> _ColorProperty;
    
        private P<bool> _GlowProperty;
    
        /// <summary>
        /// Returns the property object itself; the Active accessor reads through this virtual
        /// getter, so an override here also redirects Active.
        /// </summary>
        public virtual P<bool> ActiveProperty
        {
            get
            {
                return _ActiveProperty;
            }
            set
            {
                _ActiveProperty = value;
            }
        }
    
        public virtual P<bool> DisplayProperty
        {
            get
            {
                return _DisplayProperty;
            }
            set
            {
                _DisplayProperty = value;
            }
        }
    
        public virtual P<bool> IsHintProperty
        {
            get
            {
                return _IsHintProperty;
            }
            set
            {
                _IsHintProperty = value;
            }
        }
    
        public virtual P<Point> PointProperty
        {
            get
            {
                return _PointProperty;
            }
            set
            {
                _PointProperty = value;
            }
        }
    
        public virtual P<int> ValueProperty
        {
            get
            {
                return _ValueProperty;
            }
            set
            {
                _ValueProperty = value;
            }
        }
    
        public virtual P<PointAlign> AlignProperty
        {
            get
            {
                return _AlignProperty;
            }
            set
            {
                _AlignProperty = value;
            }
        }
    
        public virtual P<bool[,]> ParentMapProperty
        {
            get
            {
                return _ParentMapProperty;
            }
            set
            {
                _ParentMapProperty = value;
            }
        }
    
        public virtual P<TriangleBlockItemView> ItemViewProperty
        {
            get
            {
                return _ItemViewProperty;
            }
            set
            {
                _ItemViewProperty = value;
            }
        }
    
        public virtual P<ViewBase> ViewProperty
        {
            get
            {
                return _ViewProperty;
            }
            set
            {
                _ViewProperty = value;
            }
        }
    
        public virtual P<int> ColorProperty
        {
            get
            {
                return _ColorProperty;
            }
            set
            {
                _ColorProperty = value;
            }
        }
    
        public virtual P<bool> GlowProperty
        {
            get
            {
                return _GlowProperty;
            }
            set
            {
                _GlowProperty = value;
            }
        }
    
        /// <summary>
        /// Active and Display are the two flags GetATile sets to true when it hands this tile out;
        /// GetATile reuses a tile whose Active flag is false.
        /// </summary>
        public virtual bool Active
        {
            get
            {
                return ActiveProperty.Value;
            }
            set
            {
                ActiveProperty.Value = value;
            }
        }
    
        public virtual bool Display
        {
            get
            {
                return DisplayProperty.Value;
            }
            set
            {
                DisplayProperty.Value = value;
            }
        }
    
        public virtual bool IsHint
        {
            get
            {
                return IsHintProperty.Value;
            }
            set
            {
                IsHintProperty.Value = value;
            }
        }
    
        /// <summary>
        /// This Point is of type Point, while the block item's Point is a HexaPoint; neither Read
        /// nor Write covers the tile's Point.
        /// </summary>
        public virtual Point Point
        {
            get
            {
                return PointProperty.Value;
            }
            set
            {
                PointProperty.Value = value;
            }
        }
    
        public virtual int Value
        {
            get
            {
                return ValueProperty.Value;
            }
            set
            {
                ValueProperty.Value = value;
            }
        }
    
        public virtual PointAlign Align
        {
            get
            {
                return AlignProperty.Value;
            }
            set
            {
                AlignProperty.Value = value;
            }
        }
    
        public virtual bool[,] ParentMap
        {
            get
            {
                return ParentMapProperty.Value;
            }
            set
            {
                ParentMapProperty.Value = value;
            }
        }
    
        public virtual TriangleBlockItemView ItemView
        {
            get
            {
                return ItemViewProperty.Value;
            }
            set
            {
                ItemViewProperty.Value = value;
            }
        }
    
        public virtual ViewBase View
        {
            get
            {
                return ViewProperty.Value;
            }
            set
            {
                ViewProperty.Value = value;
            }
        }
    
        public virtual int Color
        {
            get
            {
                return ColorProperty.Value;
            }
            set
            {
                ColorProperty.Value = value;
            }
        }
    
        public virtual bool Glow
        {
            get
            {
                return GlowProperty.Value;
            }
            set
            {
                GlowProperty.Value = value;
            }
        }
    
        /// <summary>
        /// Creates the TB_Eat signal and all eleven property objects, each named after its
        /// accessor; calling it again replaces them with fresh objects and drops existing values.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.TB_Eat = new Signal<TB_EatCommand>(this);;
            _ActiveProperty = new P<bool>(this , "Active");
            _DisplayProperty = new P<bool>(this , "Display");
            _IsHintProperty = new P<bool>(this , "IsHint");
            _PointProperty = new P<Point>(this , "Point");
            _ValueProperty = new P<int>(this , "Value");
            _AlignProperty = new P<PointAlign>(this , "Align");
            _ParentMapProperty = new P<bool[,]>(this , "ParentMap");
            _ItemViewProperty = new P<TriangleBlockItemView>(this , "ItemView");
            _ViewProperty = new P<ViewBase>(this , "View");
            _ColorProperty = new P<int>(this , "Color");
            _GlowProperty = new P<bool>(this , "Glow");
        }

        public virtual Signal<TB_EatCommand> TB_Eat
        {
            get;
            set;
        }

        /// <summary>
        /// Sends an empty TB_EatCommand through the signal; before Bind the signal is null and the
        /// call throws.
        /// </summary>
        public virtual void ExecuteTB_Eat()
        {
            TB_Eat.OnNext(new TB_EatCommand(){
                }
            );
        }

        /// <summary>
        /// Restores the flags, Value, Align and Color under the keys Write uses, leaving Point,
        /// ParentMap, ItemView and View as they were; no field here depends on DeepSerialize.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Active = stream.DeserializeBool("Active");
            Display = stream.DeserializeBool("Display");
            IsHint = stream.DeserializeBool("IsHint");
            Value = stream.DeserializeInt("Value");
            // Align is stored as an int and cast back to PointAlign as it is, so a number with no
            // named member still loads.
            Align = (MatchThree.PointAlign)stream.DeserializeInt("Align");
            Color = stream.DeserializeInt("Color");
            Glow = stream.DeserializeBool("Glow");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", Active);
            stream.SerializeBool("Display", Display);
            stream.SerializeBool("IsHint", IsHint);
            stream.SerializeInt("Value", Value);
            // Align is written as its underlying int so the cast in Read can restore it.
            stream.SerializeInt("Align", (Int32)Align);
            stream.SerializeInt("Color", Color);
            stream.SerializeBool("Glow", Glow);
        }

        /// <summary>
        /// Registers TB_Eat with a void parameter type, since ExecuteTB_Eat takes no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("TB_Eat", TB_Eat){ParameterType=typeof(void),});
        }

        /// <summary>
        /// Reads the backing fields directly, so it has to run after Bind to see the created
        /// objects.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DisplayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsHintProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PointProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
            // Align is the only entry with the third flag set, and it is the one enum-typed
            // property, serialized through an int cast.
            list.Add(new ViewModelPropertyInfo(_AlignProperty, false, false, true, false));
            // ParentMap, ItemView and View are listed here even though Read and Write skip them.
            list.Add(new ViewModelPropertyInfo(_ParentMapProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ColorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GlowProperty, false, false, false, false));
        }
    }
}
