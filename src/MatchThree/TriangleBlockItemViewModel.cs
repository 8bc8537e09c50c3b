/*
 * Adds the tile pool to the block item view model: GetATile hands out a tile from Tiles, reusing
 * the first inactive one and only creating a new tile through the injected
 * TriangleBlockTileController when none is free.
 */
using System.Linq;

using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace MatchThree
{
    public partial class TriangleBlockItemViewModel : TriangleBlockItemViewModelBase
    {
    
        public TriangleBlockItemViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        [Inject]
        public TriangleBlockTileController TriangleBlockTileController
        {
            get; set;
        }
        public TriangleBlockTileViewModel GetATile()
        {
            var tileViewModel = Tiles.ToList().Find(x => x.Active == false);
            if (tileViewModel == null)
            {
                tileViewModel = TriangleBlockTileController.CreateTriangleBlockTile();
                Tiles.Add(tileViewModel);
            }
            // Marking the tile active here keeps the next GetATile call from returning the same
            // tile again.
            tileViewModel.Display = true;
            tileViewModel.Active = true;
            return tileViewModel;
        }
    }
}
