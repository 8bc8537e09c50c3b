using System;
using System.Linq;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Base controller for triangle-block tiles: routes TB_Eat to the handler and keeps every
    /// initialized tile in the "TriangleBlockTile" manager. Pieces get new tiles through
    /// CreateTriangleBlockTile.
    /// </summary>
    public class TriangleBlockTileControllerBase : Controller
    {
        IViewModelManager _TriangleBlockTileViewModelManager;

        [Inject("TriangleBlockTile")]
        public IViewModelManager TriangleBlockTileViewModelManager
        {
            get { return _TriangleBlockTileViewModelManager; }
            set { _TriangleBlockTileViewModelManager = value; }
        }
        public IEnumerable<TriangleBlockTileViewModel> TriangleBlockTileViewModels
        {
            get
            {
                return TriangleBlockTileViewModelManager.OfType<TriangleBlockTileViewModel>();
            }
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeTriangleBlockTile((TriangleBlockTileViewModel)viewModel);
            
        }
        
        public virtual TriangleBlockTileViewModel CreateTriangleBlockTile()
        {
            // Created through the controller, so the new view model is initialized and
            // registered with the manager; a fresh GUID makes each identifier distinct.
            return (TriangleBlockTileViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            return new TriangleBlockTileViewModel(EventAggregator);
        }
        public virtual void InitializeTriangleBlockTile(TriangleBlockTileViewModel viewModel)
        {
            viewModel.TB_Eat.Action = TB_EatHandler;
            TriangleBlockTileViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            TriangleBlockTileViewModelManager.Remove(viewModel);
        }
        public virtual void TB_Eat(TriangleBlockTileViewModel viewModel)
        {
        }
        public virtual void TB_EatHandler(TB_EatCommand command)
        {
            TB_Eat(command.Sender as TriangleBlockTileViewModel);
        }
    }
}
