/*
 * Wires the piece commands of each TriangleBlockItemViewModel to this controller and tracks the
 * live pieces. On initialization, each of the piece's three signals gets a handler that unpacks
 * the command's sender, and any argument, and calls a virtual method that is empty here, so a
 * command has no effect until a subclass overrides it. The piece is then added to the injected
 * manager, and it is removed again when disposed.
 */
using System;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Base controller for triangle-block pieces: routes TB_ShowPlaceScore, TB_Rotate and
    /// TB_MoveBack to their handlers and keeps every initialized piece in the "TriangleBlockItem"
    /// manager.
    /// </summary>
    public class TriangleBlockItemControllerBase : Controller
    {
        /// <summary>
        /// Filled by the container under the key "TriangleBlockItem"; it must be set before any
        /// piece is initialized or disposed, because both paths use it directly.
        /// </summary>
        IViewModelManager _TriangleBlockItemViewModelManager;

        [Inject("TriangleBlockItem")]
        public IViewModelManager TriangleBlockItemViewModelManager
        {
            get { return _TriangleBlockItemViewModelManager; }
            set { _TriangleBlockItemViewModelManager = value; }
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type is passed in.
            InitializeTriangleBlockItem((TriangleBlockItemViewModel)viewModel);
            
        }
        
        public virtual TriangleBlockItemViewModel CreateTriangleBlockItem()
        {
            // Created through the controller, so the new view model is initialized and
            // registered with the manager; a fresh GUID makes each identifier distinct.
            return (TriangleBlockItemViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            return new TriangleBlockItemViewModel(EventAggregator);
        }
        public virtual void InitializeTriangleBlockItem(TriangleBlockItemViewModel viewModel)
        {
            viewModel.TB_ShowPlaceScore.Action = TB_ShowPlaceScoreHandler;
            viewModel.TB_Rotate.Action = TB_RotateHandler;
            viewModel.TB_MoveBack.Action = TB_MoveBackHandler;
            // Added only after the handlers are set, so a piece reached through the manager
            // already routes its commands.
            TriangleBlockItemViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            TriangleBlockItemViewModelManager.Remove(viewModel);
        }
        /// <summary>
        /// Empty here, so raising TB_ShowPlaceScore on a piece does nothing until a subclass
        /// overrides this.
        /// </summary>
        public virtual void TB_ShowPlaceScore(TriangleBlockItemViewModel viewModel, int arg)
        {
        }
        public virtual void TB_Rotate(TriangleBlockItemViewModel viewModel)
        {
        }
        public virtual void TB_MoveBack(TriangleBlockItemViewModel viewModel, UnityEngine.Vector3 arg)
        {
        }
        public virtual void TB_ShowPlaceScoreHandler(TB_ShowPlaceScoreCommand command)
        {
            // viewModel is null when the sender is not a piece; the int argument is passed on
            // unchanged.
            TB_ShowPlaceScore(command.Sender as TriangleBlockItemViewModel, command.Argument);
        }
        public virtual void TB_RotateHandler(TB_RotateCommand command)
        {
            TB_Rotate(command.Sender as TriangleBlockItemViewModel);
        }
        public virtual void TB_MoveBackHandler(TB_MoveBackCommand command)
        {
            TB_MoveBack(command.Sender as TriangleBlockItemViewModel, command.Argument);
        }
    }
}
