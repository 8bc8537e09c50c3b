/*
 * Holds a triangle-block board's state as observable wrappers and collections, and raises its six
 * board commands as signals. Bind must run before anything else is touched: it creates every
 * signal, P wrapper and collection, and the plain properties such as BoardSize only forward to a
 * wrapper's Value. Each ExecuteTB_* method builds a command, puts any Point argument in it and
 * pushes it through its signal, where the handler the board controller attached picks it up. Read
 * and Write store CurrentSkill on every stream and the view-model-valued members only on deep
 * ones, while FillCommands and FillProperties describe every member to the framework.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// The triangle-block puzzle's board: its size, the piece being dragged and its shadow, the
    /// skill in use, the hint map, the pieces, the slots and the tile layers, plus the board's
    /// spawn, test, undo, hint-wait, drag and place commands.
    /// </summary>
    public class TriangleBlockPuzzleBoardViewModelBase : GameBoardBaseViewModel
    {
    
        /// <summary>
        /// Only passes the aggregator on; no member declared here is usable until Bind has run.
        /// </summary>
        public TriangleBlockPuzzleBoardViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    
        /// <summary>
        /// Null until Bind runs; BoardSize goes through it, so reading or setting BoardSize earlier
        /// throws NullReferenceException.
        /// </summary>
        private P<UnityEngine.Vector2> _BoardSizeProperty;
    
        private P<TriangleBlockItemViewModel> _DraggingItemProperty;
    
        /// <summary>
        /// Write stores this as its int value and Read casts the int back, so renumbering or
        /// reordering TriangleSkillEnum changes what stored numbers mean.
        /// </summary>
        private P<TriangleSkillEnum> _CurrentSkillProperty;
    
        /// <summary>
        /// A two-dimensional int grid; assigning a new array goes through the wrapper, but writing
        /// into its cells does not, since P only holds the reference.
        /// </summary>
        private P<int[,]> _HintMapProperty;
    
        /// <summary>
        /// Same type as DraggingItem but a separate wrapper, so the shadow and the dragged piece
        /// can refer to different view models.
        /// </summary>
        private P<TriangleBlockItemViewModel> _DragItemShadowProperty;
    
        /// <summary>
        /// Unlike the P fields, the collections are exposed directly: callers change their items in
        /// place, and the field itself is only replaced in Bind or through the setter.
        /// </summary>
        private ModelCollection<TriangleBlockItemViewModel> _Items;
    
        private ModelCollection<TriangleBlockTileViewModel> _Tiles;
    
        private ModelCollection<TriangleBlockTileViewModel> _HintTiles;
    
        /// <summary>
        /// BgTiles, BgTiles2 and BgTiles3 share one element type and differ only by name; each is a
        /// separate collection with its own key in Read and Write.
        /// </summary>
        private ModelCollection<TriangleBlockTileViewModel> _BgTiles;
    
        private ModelCollection<TriangleBlockTileViewModel> _ShadowTiles;
    
        /// <summary>
        /// The only collection of TriangleItemSlotViewModel; the other eight hold pieces or tiles.
        /// </summary>
        private ModelCollection<TriangleItemSlotViewModel> _Slots;
    
        private ModelCollection<TriangleBlockTileViewModel> _SpawnBgTiles;
    
        private ModelCollection<TriangleBlockTileViewModel> _BgTiles2;
    
        private ModelCollection<TriangleBlockTileViewModel> _BgTiles3;
    
        /// <summary>
        /// The setter swaps the whole wrapper; anything subscribed to the old wrapper stays on that
        /// old object and sees no later changes.
        /// </summary>
        public virtual P<UnityEngine.Vector2> BoardSizeProperty
        {
            get
            {
                return _BoardSizeProperty;
            }
            set
            {
                _BoardSizeProperty = value;
            }
        }
    
        public virtual P<TriangleBlockItemViewModel> DraggingItemProperty
        {
            get
            {
                return _DraggingItemProperty;
            }
            set
            {
                _DraggingItemProperty = value;
            }
        }
    
        public virtual P<TriangleSkillEnum> CurrentSkillProperty
        {
            get
            {
                return _CurrentSkillProperty;
            }
            set
            {
                _CurrentSkillProperty = value;
            }
        }
    
        public virtual P<int[,]> HintMapProperty
        {
            get
            {
                return _HintMapProperty;
            }
            set
            {
                _HintMapProperty = value;
            }
        }
    
        public virtual P<TriangleBlockItemViewModel> DragItemShadowProperty
        {
            get
            {
                return _DragItemShadowProperty;
            }
            set
            {
                _DragItemShadowProperty = value;
            }
        }
    
        /// <summary>
        /// Goes through BoardSizeProperty.Value, so a change is seen by whatever observes that
        /// wrapper.
        /// </summary>
        public virtual UnityEngine.Vector2 BoardSize
        {
            get
            {
                return BoardSizeProperty.Value;
            }
            set
            {
                BoardSizeProperty.Value = value;
            }
        }
    
        public virtual TriangleBlockItemViewModel DraggingItem
        {
            get
            {
                return DraggingItemProperty.Value;
            }
            set
            {
                DraggingItemProperty.Value = value;
            }
        }
    
        public virtual TriangleSkillEnum CurrentSkill
        {
            get
            {
                return CurrentSkillProperty.Value;
            }
            set
            {
                CurrentSkillProperty.Value = value;
            }
        }
    
        /// <summary>
        /// Returns the stored array itself, not a copy, so a caller that edits it changes the
        /// board's hint map without going through the setter.
        /// </summary>
        public virtual int[,] HintMap
        {
            get
            {
                return HintMapProperty.Value;
            }
            set
            {
                HintMapProperty.Value = value;
            }
        }
    
        public virtual TriangleBlockItemViewModel DragItemShadow
        {
            get
            {
                return DragItemShadowProperty.Value;
            }
            set
            {
                DragItemShadowProperty.Value = value;
            }
        }
    
        public virtual ModelCollection<TriangleBlockItemViewModel> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }
    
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
    
        public virtual ModelCollection<TriangleBlockTileViewModel> HintTiles
        {
            get
            {
                return _HintTiles;
            }
            set
            {
                _HintTiles = value;
            }
        }
    
        public virtual ModelCollection<TriangleBlockTileViewModel> BgTiles
        {
            get
            {
                return _BgTiles;
            }
            set
            {
                _BgTiles = value;
            }
        }
    
        public virtual ModelCollection<TriangleBlockTileViewModel> ShadowTiles
        {
            get
            {
                return _ShadowTiles;
            }
            set
            {
                _ShadowTiles = value;
            }
        }
    
        public virtual ModelCollection<TriangleItemSlotViewModel> Slots
        {
            get
            {
                return _Slots;
            }
            set
            {
                _Slots = value;
            }
        }
    
        public virtual ModelCollection<TriangleBlockTileViewModel> SpawnBgTiles
        {
            get
            {
                return _SpawnBgTiles;
            }
            set
            {
                _SpawnBgTiles = value;
            }
        }
    
        public virtual ModelCollection<TriangleBlockTileViewModel> BgTiles2
        {
            get
            {
                return _BgTiles2;
            }
            set
            {
                _BgTiles2 = value;
            }
        }
    
        public virtual ModelCollection<TriangleBlockTileViewModel> BgTiles3
        {
            get
            {
                return _BgTiles3;
            }
            set
            {
                _BgTiles3 = value;
            }
        }
    
        /// <summary>
        /// base.Bind runs first. The signals, wrappers and collections are created here and are
        /// null before it.
        /// </summary>
        public override void Bind()
        {
            // The base board's members are set up first; the lines below leave them untouched.
            base.Bind();
            // Each signal is built with this board as its owner, and the controller's handlers
            // cast command.Sender back to the board type.
            this.TB_Spawn = new Signal<TB_SpawnCommand>(this);
            this.TB_Test = new Signal<TB_TestCommand>(this);
            this.TB_Undo = new Signal<TB_UndoCommand>(this);
            this.TB_WaitToHint = new Signal<TB_WaitToHintCommand>(this);
            this.TB_DragOn = new Signal<TB_DragOnCommand>(this);
            this.TB_PlaceOn = new Signal<TB_PlaceOnCommand>(this);
            // Each wrapper is named after its public property, for example "BoardSize" for
            // BoardSize.
            _BoardSizeProperty = new P<UnityEngine.Vector2>(this, "BoardSize");
            _DraggingItemProperty = new P<TriangleBlockItemViewModel>(this, "DraggingItem");
            _CurrentSkillProperty = new P<TriangleSkillEnum>(this, "CurrentSkill");
            _HintMapProperty = new P<int[,]>(this, "HintMap");
            _DragItemShadowProperty = new P<TriangleBlockItemViewModel>(this, "DragItemShadow");
            // Collections start empty. Calling Bind again replaces them with new empty objects,
            // and any items or subscribers on the old ones are left behind.
            _Items = new ModelCollection<TriangleBlockItemViewModel>(this, "Items");
            _Tiles = new ModelCollection<TriangleBlockTileViewModel>(this, "Tiles");
            _HintTiles = new ModelCollection<TriangleBlockTileViewModel>(this, "HintTiles");
            _BgTiles = new ModelCollection<TriangleBlockTileViewModel>(this, "BgTiles");
            _ShadowTiles = new ModelCollection<TriangleBlockTileViewModel>(this, "ShadowTiles");
            _Slots = new ModelCollection<TriangleItemSlotViewModel>(this, "Slots");
            _SpawnBgTiles = new ModelCollection<TriangleBlockTileViewModel>(this, "SpawnBgTiles");
            _BgTiles2 = new ModelCollection<TriangleBlockTileViewModel>(this, "BgTiles2");
            _BgTiles3 = new ModelCollection<TriangleBlockTileViewModel>(this, "BgTiles3");
        }

        public virtual Signal<TB_SpawnCommand> TB_Spawn
        {
            get;
            set;
        }

        public virtual void ExecuteTB_Spawn()
        {
            // Sends a fresh command on each call; once the controller has set the signal's Action,
            // it reaches TB_SpawnHandler. Before Bind, TB_Spawn is null and this throws.
            TB_Spawn.OnNext(new TB_SpawnCommand());
        }

        public virtual Signal<TB_TestCommand> TB_Test
        {
            get;
            set;
        }

        public virtual void ExecuteTB_Test()
        {
            TB_Test.OnNext(new TB_TestCommand());
        }

        public virtual Signal<TB_UndoCommand> TB_Undo
        {
            get;
            set;
        }

        public virtual void ExecuteTB_Undo()
        {
            TB_Undo.OnNext(new TB_UndoCommand());
        }

        public virtual Signal<TB_WaitToHintCommand> TB_WaitToHint
        {
            get;
            set;
        }

        public virtual void ExecuteTB_WaitToHint()
        {
            TB_WaitToHint.OnNext(new TB_WaitToHintCommand());
        }

        public virtual Signal<TB_DragOnCommand> TB_DragOn
        {
            get;
            set;
        }

        public virtual void ExecuteTB_DragOn(Point argument)
        {
            // The Point rides in Argument. For example, ExecuteTB_DragOn(p) ends in the
            // controller's TB_DragOn(board, p).
            TB_DragOn.OnNext(new TB_DragOnCommand()
                {
                    Argument = argument,
                }
            );
        }

        public virtual Signal<TB_PlaceOnCommand> TB_PlaceOn
        {
            get;
            set;
        }

        public virtual void ExecuteTB_PlaceOn(Point argument)
        {
            // Follows the same path as ExecuteTB_DragOn and ends in TB_PlaceOn with the same
            // Point.
            TB_PlaceOn.OnNext(new TB_PlaceOnCommand()
                {
                    Argument = argument,
                }
            );
        }

        /// <summary>
        /// BoardSize and HintMap are not stored (the stream carries no vectors or 2D arrays) and
        /// keep their values. DraggingItem, DragItemShadow and the collections are read only from
        /// deep streams (Write checks the same flag); a read replaces each collection's items.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            // The base board's keys are read first, in the same order Write emits them.
            base.Read(stream);
            if (stream.DeepSerialize) {
                // On a shallow stream DraggingItem keeps its current value rather than being
                // cleared.
                DraggingItem = stream.DeserializeObject<TriangleBlockItemViewModel>("DraggingItem");
            }
            // Read from every stream, deep or not. The int is cast straight to the enum, so a
            // number with no matching member gives an unnamed enum value rather than an error.
            CurrentSkill = (MatchThree.TriangleSkillEnum)stream.DeserializeInt("CurrentSkill");
            if (stream.DeepSerialize) {
                DragItemShadow = stream.DeserializeObject<TriangleBlockItemViewModel>("DragItemShadow");
            }
            if (stream.DeepSerialize) {
                // Clearing before AddRange means a second read does not duplicate pieces; an empty
                // array leaves Items empty.
                Items.Clear();
                Items.AddRange(stream.DeserializeObjectArray<TriangleBlockItemViewModel>("Items"));
            }
            if (stream.DeepSerialize) {
                Tiles.Clear();
                Tiles.AddRange(stream.DeserializeObjectArray<TriangleBlockTileViewModel>("Tiles"));
            }
            if (stream.DeepSerialize) {
                HintTiles.Clear();
                HintTiles.AddRange(stream.DeserializeObjectArray<TriangleBlockTileViewModel>("HintTiles"));
            }
            if (stream.DeepSerialize) {
                BgTiles.Clear();
                BgTiles.AddRange(stream.DeserializeObjectArray<TriangleBlockTileViewModel>("BgTiles"));
            }
            if (stream.DeepSerialize) {
                ShadowTiles.Clear();
                ShadowTiles.AddRange(stream.DeserializeObjectArray<TriangleBlockTileViewModel>("ShadowTiles"));
            }
            if (stream.DeepSerialize) {
                Slots.Clear();
                Slots.AddRange(stream.DeserializeObjectArray<TriangleItemSlotViewModel>("Slots"));
            }
            if (stream.DeepSerialize) {
                SpawnBgTiles.Clear();
                SpawnBgTiles.AddRange(stream.DeserializeObjectArray<TriangleBlockTileViewModel>("SpawnBgTiles"));
            }
            if (stream.DeepSerialize) {
                BgTiles2.Clear();
                BgTiles2.AddRange(stream.DeserializeObjectArray<TriangleBlockTileViewModel>("BgTiles2"));
            }
            if (stream.DeepSerialize) {
                BgTiles3.Clear();
                // BgTiles3 is the last key read, matching the last key Write emits.
                BgTiles3.AddRange(stream.DeserializeObjectArray<TriangleBlockTileViewModel>("BgTiles3"));
            }
        }

        /// <summary>
        /// Must stay in step with Read: the same keys and the same DeepSerialize checks.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeObject("DraggingItem", DraggingItem);
            }
            // The only member of this class written on every stream; a skill whose underlying
            // value is 2 is stored as the int 2.
            stream.SerializeInt("CurrentSkill", (int)CurrentSkill);
            if (stream.DeepSerialize) {
                stream.SerializeObject("DragItemShadow", DragItemShadow);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockItemViewModel>("Items", Items);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockTileViewModel>("Tiles", Tiles);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockTileViewModel>("HintTiles", HintTiles);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockTileViewModel>("BgTiles", BgTiles);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockTileViewModel>("ShadowTiles", ShadowTiles);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleItemSlotViewModel>("Slots", Slots);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockTileViewModel>("SpawnBgTiles", SpawnBgTiles);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<TriangleBlockTileViewModel>("BgTiles2", BgTiles2);
            }
            if (stream.DeepSerialize) {
                // Last key written; any new stored member needs the same key, in the same position
                // and under the same DeepSerialize check, in Read.
                stream.SerializeArray<TriangleBlockTileViewModel>("BgTiles3", BgTiles3);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) marks the four commands that carry no argument; TB_DragOn
            // and TB_PlaceOn declare Point to match their Argument type.
            list.Add(new ViewModelCommandInfo("TB_Spawn", TB_Spawn){ParameterType=typeof(void),});
            list.Add(new ViewModelCommandInfo("TB_Test", TB_Test){ParameterType=typeof(void),});
            list.Add(new ViewModelCommandInfo("TB_Undo", TB_Undo){ParameterType=typeof(void),});
            list.Add(new ViewModelCommandInfo("TB_WaitToHint", TB_WaitToHint){ParameterType=typeof(void),});
            list.Add(new ViewModelCommandInfo("TB_DragOn", TB_DragOn){ParameterType=typeof(Point),});
            list.Add(new ViewModelCommandInfo("TB_PlaceOn", TB_PlaceOn){ParameterType=typeof(Point),});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The first flag is false here, as it is for HintMap and CurrentSkill; it is set for
            // DraggingItem, DragItemShadow and all nine collections, the members that hold view
            // models.
            list.Add(new ViewModelPropertyInfo(_BoardSizeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DraggingItemProperty, true, false, false, false));
            // The only entry with the third flag set, and the only enum-typed member.
            list.Add(new ViewModelPropertyInfo(_CurrentSkillProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_HintMapProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DragItemShadowProperty, true, false, false, false));
            // The second flag is set only on the nine collection entries, from Items through
            // BgTiles3.
            list.Add(new ViewModelPropertyInfo(_Items, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Tiles, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_HintTiles, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_BgTiles, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_ShadowTiles, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Slots, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_SpawnBgTiles, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_BgTiles2, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_BgTiles3, true, true, false, false));
        }
    }
}
