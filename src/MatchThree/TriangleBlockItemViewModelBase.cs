/*
 * Defines the bindable state of a triangle block item. Each piece of state lives in a P<T>
 * property object, with a plain accessor that reads or writes its Value, alongside a collection of
 * tile view models and three command signals. Bind must run before any accessor, Execute method or
 * Tiles is used, because Bind creates every P<T>, the collection and the signals. Read and Write
 * move the same subset of properties under the same keys, and handle Slot, RootTile and Tiles only
 * when the stream asks for deep serialization. FillCommands and FillProperties list the signals
 * and property objects for the base ViewModel.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// The partial TriangleBlockItemViewModel derives from this class and adds the tile pool logic
    /// on top of the state kept here.
    /// </summary>
    public class TriangleBlockItemViewModelBase : ViewModel
    {
    
        public TriangleBlockItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    
        /// <summary>
        /// Backing fields for the property objects; each stays null until Bind assigns it, and the
        /// public property wrappers below can swap in a different object.
        /// </summary>
        private P<bool> _ActiveProperty;
    
        private P<bool> _DisplayProperty;
    
        private P<bool> _IsSelectingProperty;
    
        private P<int> _nRotateProperty;
    
        private P<bool> _IsDraggingProperty;
    
        private P<TriangleBlockItem> _DescriptorProperty;
    
        private P<int> _ColorProperty;
    
        private P<TriangleItemSlotViewModel> _SlotProperty;
    
        private P<HexaPoint> _PointProperty;
    
        private P<TriangleBlockTileViewModel> _RootTileProperty;
    
        private P<bool> _IsHintingProperty;
    
        private P<Point> _SpawnPointProperty;
    
        private P<ViewBase> _ViewProperty;
    
        private P<bool> _GlowProperty;
    
        /// <summary>
        /// Holds the tile view models that belong to this item; GetATile in the derived class
        /// reuses inactive entries from it instead of always adding new ones.
        /// </summary>
        private ModelCollection<TriangleBlockTileViewModel> _Tiles;
    
        /// <summary>
        /// Exposes the property object itself, not its value, so callers can work with the
        /// P&lt;bool&gt; directly; the Active accessor goes through this virtual getter, so an
        /// override here also changes what Active reads and writes.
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
    
        public virtual P<bool> IsSelectingProperty
        {
            get
            {
                return _IsSelectingProperty;
            }
            set
            {
                _IsSelectingProperty = value;
            }
        }
    
        public virtual P<int> nRotateProperty
        {
            get
            {
                return _nRotateProperty;
            }
            set
            {
                _nRotateProperty = value;
            }
        }
    
        public virtual P<bool> IsDraggingProperty
        {
            get
            {
                return _IsDraggingProperty;
            }
            set
            {
                _IsDraggingProperty = value;
            }
        }
    
        public virtual P<TriangleBlockItem> DescriptorProperty
        {
            get
            {
                return _DescriptorProperty;
            }
            set
            {
                _DescriptorProperty = value;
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
    
        public virtual P<TriangleItemSlotViewModel> SlotProperty
        {
            get
            {
                return _SlotProperty;
            }
            set
            {
                _SlotProperty = value;
            }
        }
    
        public virtual P<HexaPoint> PointProperty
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
    
        public virtual P<TriangleBlockTileViewModel> RootTileProperty
        {
            get
            {
                return _RootTileProperty;
            }
            set
            {
                _RootTileProperty = value;
            }
        }
    
        public virtual P<bool> IsHintingProperty
        {
            get
            {
                return _IsHintingProperty;
            }
            set
            {
                _IsHintingProperty = value;
            }
        }
    
        public virtual P<Point> SpawnPointProperty
        {
            get
            {
                return _SpawnPointProperty;
            }
            set
            {
                _SpawnPointProperty = value;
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
        /// Reads and writes ActiveProperty.Value; before Bind has run, ActiveProperty is null and
        /// this accessor throws a NullReferenceException unless an override supplies the object,
        /// and the same holds for every value accessor below.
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
    
        public virtual bool IsSelecting
        {
            get
            {
                return IsSelectingProperty.Value;
            }
            set
            {
                IsSelectingProperty.Value = value;
            }
        }
    
        public virtual int nRotate
        {
            get
            {
                return nRotateProperty.Value;
            }
            set
            {
                nRotateProperty.Value = value;
            }
        }
    
        public virtual bool IsDragging
        {
            get
            {
                return IsDraggingProperty.Value;
            }
            set
            {
                IsDraggingProperty.Value = value;
            }
        }
    
        public virtual TriangleBlockItem Descriptor
        {
            get
            {
                return DescriptorProperty.Value;
            }
            set
            {
                DescriptorProperty.Value = value;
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
    
        public virtual TriangleItemSlotViewModel Slot
        {
            get
            {
                return SlotProperty.Value;
            }
            set
            {
                SlotProperty.Value = value;
            }
        }
    
        public virtual HexaPoint Point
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
    
        public virtual TriangleBlockTileViewModel RootTile
        {
            get
            {
                return RootTileProperty.Value;
            }
            set
            {
                RootTileProperty.Value = value;
            }
        }
    
        public virtual bool IsHinting
        {
            get
            {
                return IsHintingProperty.Value;
            }
            set
            {
                IsHintingProperty.Value = value;
            }
        }
    
        public virtual Point SpawnPoint
        {
            get
            {
                return SpawnPointProperty.Value;
            }
            set
            {
                SpawnPointProperty.Value = value;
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
        /// Unlike the others, Tiles has no P&lt;T&gt; wrapper: it is the collection itself, created
        /// in Bind, and Read clears and refills this same instance.
        /// </summary>
        public virtual ModelCollection<TriangleBlockTileViewModel> Tiles
        {
            get
            {
                return _Tiles;
            }
            set
            {
                _Tiles = value;
            }
        }
    
        /// <summary>
        /// Creates the three signals, every P&lt;T&gt; with the name used as its key, and the Tiles
        /// collection; calling it again replaces all of them with fresh objects, so existing values
        /// are left behind on the old ones.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.TB_ShowPlaceScore = new Signal<TB_ShowPlaceScoreCommand>(this);;
            this.TB_Rotate = new Signal<TB_RotateCommand>(this);;
            this.TB_MoveBack = new Signal<TB_MoveBackCommand>(this);;
            // The string passed to each P<T> matches the accessor name and the key used in Read
            // and Write, e.g. "Active" for both ActiveProperty and the serialized Active bool.
            _ActiveProperty = new P<bool>(this , "Active");
            _DisplayProperty = new P<bool>(this , "Display");
            _IsSelectingProperty = new P<bool>(this , "IsSelecting");
            _nRotateProperty = new P<int>(this , "nRotate");
            _IsDraggingProperty = new P<bool>(this , "IsDragging");
            _DescriptorProperty = new P<TriangleBlockItem>(this , "Descriptor");
            _ColorProperty = new P<int>(this , "Color");
            _SlotProperty = new P<TriangleItemSlotViewModel>(this , "Slot");
            _PointProperty = new P<HexaPoint>(this , "Point");
            _RootTileProperty = new P<TriangleBlockTileViewModel>(this , "RootTile");
            _IsHintingProperty = new P<bool>(this , "IsHinting");
            _SpawnPointProperty = new P<Point>(this , "SpawnPoint");
            _ViewProperty = new P<ViewBase>(this , "View");
            _GlowProperty = new P<bool>(this , "Glow");
            _Tiles = new ModelCollection<TriangleBlockTileViewModel>(this, "Tiles");
        }

        public virtual Signal<TB_ShowPlaceScoreCommand> TB_ShowPlaceScore
        {
            get;
            set;
        }

        /// <summary>
        /// Wraps the int in a TB_ShowPlaceScoreCommand and pushes it through the TB_ShowPlaceScore
        /// signal; a call before Bind finds the signal null and throws.
        /// </summary>
        public virtual void ExecuteTB_ShowPlaceScore(System.Int32 argument)
        {
            TB_ShowPlaceScore.OnNext(new TB_ShowPlaceScoreCommand(){
                    Argument = argument, 
                }
            );
        }

        public virtual Signal<TB_RotateCommand> TB_Rotate
        {
            get;
            set;
        }

        /// <summary>
        /// Sends an empty TB_RotateCommand, because this command carries no argument, as the void
        /// parameter type recorded in FillCommands also shows.
        /// </summary>
        public virtual void ExecuteTB_Rotate()
        {
            TB_Rotate.OnNext(new TB_RotateCommand(){
                }
            );
        }

        public virtual Signal<TB_MoveBackCommand> TB_MoveBack
        {
            get;
            set;
        }

        /// <summary>
        /// Follows the same pattern as the other Execute methods and carries a Vector3 in the
        /// command's Argument.
        /// </summary>
        public virtual void ExecuteTB_MoveBack(UnityEngine.Vector3 argument)
        {
            TB_MoveBack.OnNext(new TB_MoveBackCommand(){
                    Argument = argument, 
                }
            );
        }

        /// <summary>
        /// Restores state in the order Write stores it: base fields first, then the flat values,
        /// with the object references and the tile list read only when DeepSerialize is set. Read
        /// never touches Descriptor, Point, SpawnPoint or View, so they keep whatever value the
        /// view model already had.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Each assignment goes through the value accessor, so the property objects from Bind
            // must already exist.
            Active = stream.DeserializeBool("Active");
            Display = stream.DeserializeBool("Display");
            IsSelecting = stream.DeserializeBool("IsSelecting");
            nRotate = stream.DeserializeInt("nRotate");
            IsDragging = stream.DeserializeBool("IsDragging");
            Color = stream.DeserializeInt("Color");
            // Slot and RootTile are read only from a deep stream; on a shallow one they keep their
            // current references.
            if(stream.DeepSerialize) {
                Slot = stream.DeserializeObject<TriangleItemSlotViewModel>("Slot");
            }
            if(stream.DeepSerialize) {
                RootTile = stream.DeserializeObject<TriangleBlockTileViewModel>("RootTile");
            }
            IsHinting = stream.DeserializeBool("IsHinting");
            Glow = stream.DeserializeBool("Glow");
            if(stream.DeepSerialize) {
                // Clearing first makes the collection match the stored array exactly: reading
                // three stored tiles into a list that already holds two leaves three entries, not
                // five.
                Tiles.Clear();
                Tiles.AddRange(stream.DeserializeObjectArray<TriangleBlockTileViewModel>("Tiles"));
            }
        }

        /// <summary>
        /// Writes exactly the keys that Read looks up; adding, renaming or dropping a key in one
        /// method without the other breaks the round trip for that value.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", Active);
            stream.SerializeBool("Display", Display);
            stream.SerializeBool("IsSelecting", IsSelecting);
            stream.SerializeInt("nRotate", nRotate);
            stream.SerializeBool("IsDragging", IsDragging);
            stream.SerializeInt("Color", Color);
            // Object references and the tile array go out only on a deep stream, mirroring the
            // checks in Read.
            if(stream.DeepSerialize) {
                stream.SerializeObject("Slot", Slot);
            }

            if(stream.DeepSerialize) {
                stream.SerializeObject("RootTile", RootTile);
            }

            stream.SerializeBool("IsHinting", IsHinting);
            stream.SerializeBool("Glow", Glow);
            if(stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockTileViewModel>("Tiles",Tiles);
            }
        }

        /// <summary>
        /// Registers each signal under its command name together with the argument type its Execute
        /// method sends: int for TB_ShowPlaceScore, none for TB_Rotate, Vector3 for TB_MoveBack.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("TB_ShowPlaceScore", TB_ShowPlaceScore){ParameterType=typeof(int),});
            list.Add(new ViewModelCommandInfo("TB_Rotate", TB_Rotate){ParameterType=typeof(void),});
            list.Add(new ViewModelCommandInfo("TB_MoveBack", TB_MoveBack){ParameterType=typeof(UnityEngine.Vector3),});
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
            list.Add(new ViewModelPropertyInfo(_IsSelectingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_nRotateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsDraggingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DescriptorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ColorProperty, false, false, false, false));
            // The first flag is set only for Slot, RootTile and Tiles, the three members whose
            // Read and Write depend on DeepSerialize.
            list.Add(new ViewModelPropertyInfo(_SlotProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PointProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RootTileProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsHintingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SpawnPointProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GlowProperty, false, false, false, false));
            // Tiles is the only entry that also sets the second flag, matching that it is a
            // collection rather than a single P<T>.
            list.Add(new ViewModelPropertyInfo(_Tiles, true, true, false, false));
        }
    }
}
