using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Board controller; initialization and the board commands add nothing beyond the bases.
    /// </summary>
    public class TriangleBlockPuzzleBoardController : TriangleBlockPuzzleBoardControllerBase
    {
        public TriangleBlockPuzzleBoardController()
        {
        }
        public override void InitializeTriangleBlockPuzzleBoard(TriangleBlockPuzzleBoardViewModel viewModel)
        {
            base.InitializeTriangleBlockPuzzleBoard(viewModel);
        }
    }
}
