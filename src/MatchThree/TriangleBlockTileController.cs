using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Tile controller; initialization and the eat command add nothing beyond the base.
    /// </summary>
    public class TriangleBlockTileController : TriangleBlockTileControllerBase
    {
        public TriangleBlockTileController()
        {
        }
        public override void InitializeTriangleBlockTile(TriangleBlockTileViewModel viewModel)
        {
            base.InitializeTriangleBlockTile(viewModel);
        }
    }
}
