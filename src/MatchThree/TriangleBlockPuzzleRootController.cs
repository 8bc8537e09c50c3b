using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Root controller; initialization and the score tween add nothing beyond the base.
    /// </summary>
    public class TriangleBlockPuzzleRootController : TriangleBlockPuzzleRootControllerBase
    {
        public TriangleBlockPuzzleRootController()
        {
        }
        public override void InitializeTriangleBlockPuzzleRoot(TriangleBlockPuzzleRootViewModel viewModel)
        {
            base.InitializeTriangleBlockPuzzleRoot(viewModel);
        }
    }
}
