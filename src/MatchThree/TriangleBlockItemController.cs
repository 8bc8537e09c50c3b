using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Piece controller; initialization and the piece commands add nothing beyond the base.
    /// </summary>
    public class TriangleBlockItemController : TriangleBlockItemControllerBase
    {
        public TriangleBlockItemController()
        {
        }
        public override void InitializeTriangleBlockItem(TriangleBlockItemViewModel viewModel)
        {
            base.InitializeTriangleBlockItem(viewModel);
        }
    }
}
