/*
 * Gives a triangle-block board its command routing on top of the game-board routing. Initialize
 * runs the GameBoardBaseController setup first, then casts the board and attaches the six TB_*
 * handlers. Each handler takes the sender, cast with as, plus the Point argument for TB_DragOn and
 * TB_PlaceOn, and calls a virtual method that is empty here. The derived
 * TriangleBlockPuzzleBoardController adds nothing, so these commands do nothing until some further
 * override supplies behaviour.
 */
using System;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Base controller for the triangle-block puzzle's board. As a GameBoardBaseController it
    /// binds the board commands (GB_*) and lists the board in the "GameBoardBase" manager; here it
    /// also routes TB_Spawn, TB_Test, TB_Undo, TB_WaitToHint, TB_DragOn and TB_PlaceOn to their
    /// handlers and keeps the board in the "TriangleBlockPuzzleBoard" manager.
    /// </summary>
    public class TriangleBlockPuzzleBoardControllerBase : GameBoardBaseController
    {
        /// <summary>
        /// Injected under "TriangleBlockPuzzleBoard"; it must be set before a board is initialized
        /// or disposed, since both use it without a check.
        /// </summary>
        IViewModelManager _TriangleBlockPuzzleBoardViewModelManager;

        [Inject("TriangleBlockPuzzleBoard")]
        public IViewModelManager TriangleBlockPuzzleBoardViewModelManager
        {
            get { return _TriangleBlockPuzzleBoardViewModelManager; }
            set { _TriangleBlockPuzzleBoardViewModelManager = value; }
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Runs after base.Initialize, so the GB_* handlers and the GameBoardBase listing are
            // in place before the triangle handlers are bound.
            InitializeTriangleBlockPuzzleBoard((TriangleBlockPuzzleBoardViewModel)viewModel);
            
        }
        
        public virtual TriangleBlockPuzzleBoardViewModel CreateTriangleBlockPuzzleBoard()
        {
            // Created through the controller, so the new view model is initialized and
            // registered with the manager; a fresh GUID makes each identifier distinct.
            return (TriangleBlockPuzzleBoardViewModel)Create(Guid.NewGuid().ToString());
        }
        
        /// <summary>
        /// Any override must still return a TriangleBlockPuzzleBoardViewModel, since Initialize
        /// casts what it receives to that type.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new TriangleBlockPuzzleBoardViewModel(EventAggregator);
        }
        public virtual void InitializeTriangleBlockPuzzleBoard(TriangleBlockPuzzleBoardViewModel viewModel)
        {
            // Needs a board whose Bind has run: the signals are created there and are null before
            // it, so these assignments would throw on an unbound board.
            viewModel.TB_Spawn.Action = TB_SpawnHandler;
            viewModel.TB_Test.Action = TB_TestHandler;
            viewModel.TB_Undo.Action = TB_UndoHandler;
            viewModel.TB_WaitToHint.Action = TB_WaitToHintHandler;
            viewModel.TB_DragOn.Action = TB_DragOnHandler;
            viewModel.TB_PlaceOn.Action = TB_PlaceOnHandler;
            // Added last, after every handler is set, matching the Remove in DisposingViewModel.
            TriangleBlockPuzzleBoardViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Runs after the base disposal, so a board leaves the GameBoardBase handling first and
            // this manager second.
            TriangleBlockPuzzleBoardViewModelManager.Remove(viewModel);
        }
        public virtual void TB_Spawn(TriangleBlockPuzzleBoardViewModel viewModel)
        {
        }
        public virtual void TB_Test(TriangleBlockPuzzleBoardViewModel viewModel)
        {
        }
        public virtual void TB_Undo(TriangleBlockPuzzleBoardViewModel viewModel)
        {
        }
        public virtual void TB_WaitToHint(TriangleBlockPuzzleBoardViewModel viewModel)
        {
        }
        /// <summary>
        /// arg is the Point carried by the TB_DragOn command; like the other five command methods,
        /// the body is empty here.
        /// </summary>
        public virtual void TB_DragOn(TriangleBlockPuzzleBoardViewModel viewModel, Point arg)
        {
        }
        public virtual void TB_PlaceOn(TriangleBlockPuzzleBoardViewModel viewModel, Point arg)
        {
        }
        public virtual void TB_SpawnHandler(TB_SpawnCommand command)
        {
            TB_Spawn(command.Sender as TriangleBlockPuzzleBoardViewModel);
        }
        public virtual void TB_TestHandler(TB_TestCommand command)
        {
            TB_Test(command.Sender as TriangleBlockPuzzleBoardViewModel);
        }
        public virtual void TB_UndoHandler(TB_UndoCommand command)
        {
            TB_Undo(command.Sender as TriangleBlockPuzzleBoardViewModel);
        }
        public virtual void TB_WaitToHintHandler(TB_WaitToHintCommand command)
        {
            TB_WaitToHint(command.Sender as TriangleBlockPuzzleBoardViewModel);
        }
        public virtual void TB_DragOnHandler(TB_DragOnCommand command)
        {
            // The Point comes from the command's Argument as set by ExecuteTB_DragOn; viewModel
            // arrives null if the sender is not a board.
            TB_DragOn(command.Sender as TriangleBlockPuzzleBoardViewModel, command.Argument);
        }
        public virtual void TB_PlaceOnHandler(TB_PlaceOnCommand command)
        {
            TB_PlaceOn(command.Sender as TriangleBlockPuzzleBoardViewModel, command.Argument);
        }
    }
}
