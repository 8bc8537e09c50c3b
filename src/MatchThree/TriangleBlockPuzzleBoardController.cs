namespace MatchThree
{
    /// <summary>
    /// Board controller; initialization and the board commands add nothing beyond the bases.
    /// </summary>
    public class TriangleBlockPuzzleBoardController : TriangleBlockPuzzleBoardControllerBase
    {
    }
}
