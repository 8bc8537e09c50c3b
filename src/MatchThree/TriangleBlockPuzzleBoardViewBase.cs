/*
 * Connects the scene to the triangle block puzzle board's view model. At initialization, values
 * set on the component are copied into a TriangleBlockPuzzleBoardViewModel, and referenced views
 * are swapped for their view models. Bind then attaches each of the board's nine collections to
 * child views under a chosen parent transform, each behind its own on/off flag. The Execute
 * methods turn calls into command objects stamped with the board view model as Sender and push
 * them into that view model's matching command stream. Everything after initialization reads the
 * view model through the TriangleBlockPuzzleBoard cast, so a view model of that type must be
 * attached first.
 */
namespace MatchThree
{
	
	public class TriangleBlockPuzzleBoardViewBase : uFrame.MVVM.ViewBase
	{
		/// <summary>
		/// Values in the View Model Properties group are read only by InitializeViewModel, which
		/// copies them onto the view model once; changing them afterwards does not reach the view
		/// model through this class.
		/// </summary>
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[UFGroup("View Model Properties")]
		public UnityEngine.Vector2 _BoardSize;
		/// <summary>
		/// _DraggingItem and _DragItemShadow hold views, not view models; InitializeViewModel looks
		/// up each view's view model and keeps it only if it is a TriangleBlockItemViewModel.
		/// </summary>
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[UFGroup("View Model Properties")]
		public uFrame.MVVM.ViewBase _DraggingItem;
		[UnityEngine.HideInInspector()]
		[UFGroup("View Model Properties")]
		[UnityEngine.SerializeField()]
		public TriangleSkillEnum _CurrentSkill;
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		[UFGroup("View Model Properties")]
		public int[,] _HintMap;
		[UFGroup("View Model Properties")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		public uFrame.MVVM.ViewBase _DragItemShadow;
		
		/// <summary>
		/// Each collection uses the same three fields: a parent transform passed to the collection
		/// binding, a flag passed as its viewFirst argument, and a _Bind toggle that decides
		/// whether Bind wires the collection at all. The FormerlySerializedAs attribute lets scene
		/// data stored under the name it gives still load into this field.
		/// </summary>
		[UnityEngine.Serialization.FormerlySerializedAs("_Itemsparent")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[UFGroup("Items")]
		protected UnityEngine.Transform _ItemsParent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_ItemsviewFirst")]
		[UFGroup("Items")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		protected bool _ItemsViewFirst;

		/// <summary>
		/// Defaults to true, so every collection is bound unless its toggle is turned off; when
		/// false, Bind skips Items entirely and never registers the Items hooks below.
		/// </summary>
		[UFToggleGroup("Items")]
		[UnityEngine.HideInInspector()]
		public bool _BindItems = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_Tilesparent")]
		[UnityEngine.SerializeField()]
		[UFGroup("Tiles")]
		[UnityEngine.HideInInspector()]
		protected UnityEngine.Transform _TilesParent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_TilesviewFirst")]
		[UFGroup("Tiles")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		protected bool _TilesViewFirst;

		[UFToggleGroup("Tiles")]
		[UnityEngine.HideInInspector()]
		public bool _BindTiles = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_HintTilesparent")]
		[UnityEngine.SerializeField()]
		[UFGroup("HintTiles")]
		[UnityEngine.HideInInspector()]
		protected UnityEngine.Transform _HintTilesParent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_HintTilesviewFirst")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[UFGroup("HintTiles")]
		protected bool _HintTilesViewFirst;

		[UFToggleGroup("HintTiles")]
		[UnityEngine.HideInInspector()]
		public bool _BindHintTiles = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_BgTilesparent")]
		[UnityEngine.SerializeField()]
		[UFGroup("BgTiles")]
		[UnityEngine.HideInInspector()]
		protected UnityEngine.Transform _BgTilesParent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_BgTilesviewFirst")]
		[UFGroup("BgTiles")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		protected bool _BgTilesViewFirst;

		[UFToggleGroup("BgTiles")]
		[UnityEngine.HideInInspector()]
		public bool _BindBgTiles = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_ShadowTilesparent")]
		[UnityEngine.SerializeField()]
		[UFGroup("ShadowTiles")]
		[UnityEngine.HideInInspector()]
		protected UnityEngine.Transform _ShadowTilesParent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_ShadowTilesviewFirst")]
		[UFGroup("ShadowTiles")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		protected bool _ShadowTilesViewFirst;

		[UFToggleGroup("ShadowTiles")]
		[UnityEngine.HideInInspector()]
		public bool _BindShadowTiles = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_Slotsparent")]
		[UnityEngine.SerializeField()]
		[UFGroup("Slots")]
		[UnityEngine.HideInInspector()]
		protected UnityEngine.Transform _SlotsParent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_SlotsviewFirst")]
		[UFGroup("Slots")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		protected bool _SlotsViewFirst;

		[UFToggleGroup("Slots")]
		[UnityEngine.HideInInspector()]
		public bool _BindSlots = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_SpawnBgTilesparent")]
		[UnityEngine.SerializeField()]
		[UFGroup("SpawnBgTiles")]
		[UnityEngine.HideInInspector()]
		protected UnityEngine.Transform _SpawnBgTilesParent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_SpawnBgTilesviewFirst")]
		[UnityEngine.SerializeField()]
		[UFGroup("SpawnBgTiles")]
		[UnityEngine.HideInInspector()]
		protected bool _SpawnBgTilesViewFirst;

		[UFToggleGroup("SpawnBgTiles")]
		[UnityEngine.HideInInspector()]
		public bool _BindSpawnBgTiles = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_BgTiles2parent")]
		[UnityEngine.SerializeField()]
		[UFGroup("BgTiles2")]
		[UnityEngine.HideInInspector()]
		protected UnityEngine.Transform _BgTiles2Parent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_BgTiles2viewFirst")]
		[UFGroup("BgTiles2")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		protected bool _BgTiles2ViewFirst;

		[UFToggleGroup("BgTiles2")]
		[UnityEngine.HideInInspector()]
		public bool _BindBgTiles2 = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_BgTiles3parent")]
		[UnityEngine.SerializeField()]
		[UFGroup("BgTiles3")]
		[UnityEngine.HideInInspector()]
		protected UnityEngine.Transform _BgTiles3Parent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_BgTiles3viewFirst")]
		[UFGroup("BgTiles3")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		protected bool _BgTiles3ViewFirst;

		[UFToggleGroup("BgTiles3")]
		[UnityEngine.HideInInspector()]
		public bool _BindBgTiles3 = true;
		
		/// <summary>
		/// Adds nothing to the base identifier, unlike the root view, which returns a fixed name.
		/// </summary>
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		/// <summary>
		/// Names the view model type this view expects; it must match the casts in
		/// TriangleBlockPuzzleBoard and InitializeViewModel, or those casts throw.
		/// </summary>
		public override System.Type ViewModelType {
			get {
				return typeof(TriangleBlockPuzzleBoardViewModel);
			}
		}
		
		/// <summary>
		/// Explicit cast of ViewModelObject: a null view model gives null, and any other view model
		/// type throws InvalidCastException, so every Execute method below needs a board view model
		/// already attached.
		/// </summary>
		public TriangleBlockPuzzleBoardViewModel TriangleBlockPuzzleBoard {
			get {
				return (TriangleBlockPuzzleBoardViewModel)this.ViewModelObject;
			}
		}
		
		/// <summary>
		/// Runs the base initialization first, then overwrites the five board properties from the
		/// inspector fields. For the two view references, a null field gives null, and a view whose
		/// view model is not a TriangleBlockItemViewModel also gives null because of the as cast,
		/// rather than throwing.
		/// </summary>
		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
			base.InitializeViewModel(model);
			var viewModel = ((TriangleBlockPuzzleBoardViewModel)(model));
			viewModel.BoardSize = this._BoardSize;
			viewModel.DraggingItem = this._DraggingItem == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._DraggingItem) as TriangleBlockItemViewModel;
			viewModel.CurrentSkill = this._CurrentSkill;
			viewModel.HintMap = this._HintMap;
			viewModel.DragItemShadow = this._DragItemShadow == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._DragItemShadow) as TriangleBlockItemViewModel;
		}
		
		/// <summary>
		/// Base binding runs first, then the nine collections are bound in a fixed order, Items
		/// through BgTiles3. For each one, the view model collection, its CreateView, Added and
		/// Removed hooks, the parent transform and the viewFirst flag go to BindToViewCollection.
		/// The element type is TriangleBlockItemViewModel for Items, TriangleItemSlotViewModel for
		/// Slots and TriangleBlockTileViewModel for the seven tile collections.
		/// </summary>
		public override void Bind() {
			base.Bind();
			if (this._BindItems) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockItemViewModel>(this, this.TriangleBlockPuzzleBoard.Items, ItemsCreateView, ItemsAdded, ItemsRemoved, this._ItemsParent, this._ItemsViewFirst);
		};
			if (this._BindTiles) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockTileViewModel>(this, this.TriangleBlockPuzzleBoard.Tiles, TilesCreateView, TilesAdded, TilesRemoved, this._TilesParent, this._TilesViewFirst);
		};
			if (this._BindHintTiles) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockTileViewModel>(this, this.TriangleBlockPuzzleBoard.HintTiles, HintTilesCreateView, HintTilesAdded, HintTilesRemoved, this._HintTilesParent, this._HintTilesViewFirst);
		};
			if (this._BindBgTiles) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockTileViewModel>(this, this.TriangleBlockPuzzleBoard.BgTiles, BgTilesCreateView, BgTilesAdded, BgTilesRemoved, this._BgTilesParent, this._BgTilesViewFirst);
		};
			if (this._BindShadowTiles) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockTileViewModel>(this, this.TriangleBlockPuzzleBoard.ShadowTiles, ShadowTilesCreateView, ShadowTilesAdded, ShadowTilesRemoved, this._ShadowTilesParent, this._ShadowTilesViewFirst);
		};
			// Slots binds TriangleItemSlotViewModel elements, the slot type defined later in this
			// document.
			if (this._BindSlots) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleItemSlotViewModel>(this, this.TriangleBlockPuzzleBoard.Slots, SlotsCreateView, SlotsAdded, SlotsRemoved, this._SlotsParent, this._SlotsViewFirst);
		};
			if (this._BindSpawnBgTiles) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockTileViewModel>(this, this.TriangleBlockPuzzleBoard.SpawnBgTiles, SpawnBgTilesCreateView, SpawnBgTilesAdded, SpawnBgTilesRemoved, this._SpawnBgTilesParent, this._SpawnBgTilesViewFirst);
		};
			if (this._BindBgTiles2) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockTileViewModel>(this, this.TriangleBlockPuzzleBoard.BgTiles2, BgTiles2CreateView, BgTiles2Added, BgTiles2Removed, this._BgTiles2Parent, this._BgTiles2ViewFirst);
		};
			if (this._BindBgTiles3) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockTileViewModel>(this, this.TriangleBlockPuzzleBoard.BgTiles3, BgTiles3CreateView, BgTiles3Added, BgTiles3Removed, this._BgTiles3Parent, this._BgTiles3ViewFirst);
		};
		}
		#region CollectionsMethods

		/// <summary>
		/// Each CreateView hook here builds the view through the base InstantiateView with the
		/// element's view model; override one to build views differently for that collection alone.
		/// </summary>
		public virtual uFrame.MVVM.ViewBase ItemsCreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		/// <summary>
		/// Added and Removed hooks do nothing here; any per-view setup or cleanup for Items belongs
		/// in an override.
		/// </summary>
		public virtual void ItemsAdded(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void ItemsRemoved(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual uFrame.MVVM.ViewBase TilesCreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void TilesAdded(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void TilesRemoved(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual uFrame.MVVM.ViewBase HintTilesCreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void HintTilesAdded(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void HintTilesRemoved(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual uFrame.MVVM.ViewBase BgTilesCreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void BgTilesAdded(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void BgTilesRemoved(uFrame.MVVM.ViewBase view) {
		}
		
		/// <summary>
		/// ShadowTiles hooks follow the same pattern; nothing in this class links them to
		/// _DragItemShadow.
		/// </summary>
		public virtual uFrame.MVVM.ViewBase ShadowTilesCreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void ShadowTilesAdded(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void ShadowTilesRemoved(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual uFrame.MVVM.ViewBase SlotsCreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void SlotsAdded(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void SlotsRemoved(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual uFrame.MVVM.ViewBase SpawnBgTilesCreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void SpawnBgTilesAdded(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void SpawnBgTilesRemoved(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual uFrame.MVVM.ViewBase BgTiles2CreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void BgTiles2Added(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void BgTiles2Removed(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual uFrame.MVVM.ViewBase BgTiles3CreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void BgTiles3Added(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void BgTiles3Removed(uFrame.MVVM.ViewBase view) {
		}
		#endregion
		#region AutoCommands
		
		/// <summary>
		/// Each parameterless command method builds a new command whose Sender is the board view
		/// model and pushes it with OnNext into the view model's stream of the same name.
		/// TB_DragOn, TB_PlaceOn and GB_Init have no such overload because they need an argument.
		/// </summary>
		public virtual void ExecuteTB_Spawn() {
			TriangleBlockPuzzleBoard.TB_Spawn.OnNext(new TB_SpawnCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		public virtual void ExecuteTB_Test() {
			TriangleBlockPuzzleBoard.TB_Test.OnNext(new TB_TestCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		public virtual void ExecuteTB_Undo() {
			TriangleBlockPuzzleBoard.TB_Undo.OnNext(new TB_UndoCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		public virtual void ExecuteTB_WaitToHint() {
			TriangleBlockPuzzleBoard.TB_WaitToHint.OnNext(new TB_WaitToHintCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		/// <summary>
		/// The GB_ commands follow the same pattern as the TB_ ones; the prefix changes only which
		/// view model stream receives the command.
		/// </summary>
		public virtual void ExecuteGB_Clear() {
			TriangleBlockPuzzleBoard.GB_Clear.OnNext(new GB_ClearCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		public virtual void ExecuteGB_DoHint() {
			TriangleBlockPuzzleBoard.GB_DoHint.OnNext(new GB_DoHintCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		public virtual void ExecuteGB_Win() {
			TriangleBlockPuzzleBoard.GB_Win.OnNext(new GB_WinCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		public virtual void ExecuteGB_Lose() {
			TriangleBlockPuzzleBoard.GB_Lose.OnNext(new GB_LoseCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		public virtual void ExecuteGB_DoUndo() {
			TriangleBlockPuzzleBoard.GB_DoUndo.OnNext(new GB_DoUndoCommand() {
				Sender = TriangleBlockPuzzleBoard});
		}
		
		/// <summary>
		/// Overloads taking a command object replace whatever Sender the caller set with the board
		/// view model before OnNext. A command built elsewhere therefore reaches the stream stamped
		/// with this view's view model, and its other fields pass through untouched.
		/// </summary>
		public virtual void ExecuteTB_Spawn(TB_SpawnCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.TB_Spawn.OnNext(command);
		}
		
		public virtual void ExecuteTB_DragOn(TB_DragOnCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.TB_DragOn.OnNext(command);
		}
		
		public virtual void ExecuteTB_PlaceOn(TB_PlaceOnCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.TB_PlaceOn.OnNext(command);
		}
		
		public virtual void ExecuteTB_Test(TB_TestCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.TB_Test.OnNext(command);
		}
		
		public virtual void ExecuteTB_Undo(TB_UndoCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.TB_Undo.OnNext(command);
		}
		
		public virtual void ExecuteTB_WaitToHint(TB_WaitToHintCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.TB_WaitToHint.OnNext(command);
		}
		
		/// <summary>
		/// GB_Init can be sent only through this overload and the GameSaveBase one below.
		/// </summary>
		public virtual void ExecuteGB_Init(GB_InitCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.GB_Init.OnNext(command);
		}
		
		public virtual void ExecuteGB_Clear(GB_ClearCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.GB_Clear.OnNext(command);
		}
		
		public virtual void ExecuteGB_DoHint(GB_DoHintCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.GB_DoHint.OnNext(command);
		}
		
		public virtual void ExecuteGB_Win(GB_WinCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.GB_Win.OnNext(command);
		}
		
		public virtual void ExecuteGB_Lose(GB_LoseCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.GB_Lose.OnNext(command);
		}
		
		public virtual void ExecuteGB_DoUndo(GB_DoUndoCommand command) {
			command.Sender = TriangleBlockPuzzleBoard;
			TriangleBlockPuzzleBoard.GB_DoUndo.OnNext(command);
		}
		
		/// <summary>
		/// Wraps the Point in a new TB_DragOnCommand with Sender set; the Point is passed as given,
		/// with no range check against BoardSize in this class.
		/// </summary>
		public virtual void ExecuteTB_DragOn(Point arg) {
			TriangleBlockPuzzleBoard.TB_DragOn.OnNext(new TB_DragOnCommand() {
				Sender = TriangleBlockPuzzleBoard, Argument = arg});
		}
		
		public virtual void ExecuteTB_PlaceOn(Point arg) {
			TriangleBlockPuzzleBoard.TB_PlaceOn.OnNext(new TB_PlaceOnCommand() {
				Sender = TriangleBlockPuzzleBoard, Argument = arg});
		}
		
		/// <summary>
		/// Wraps the GameSaveBase in a GB_InitCommand; a null save is passed through unchanged as
		/// the Argument.
		/// </summary>
		public virtual void ExecuteGB_Init(GameSaveBase arg) {
			TriangleBlockPuzzleBoard.GB_Init.OnNext(new GB_InitCommand() {
				Sender = TriangleBlockPuzzleBoard, Argument = arg});
		}
		#endregion
	}
}
