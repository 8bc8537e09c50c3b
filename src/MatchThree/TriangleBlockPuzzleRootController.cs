namespace MatchThree
{
    /// <summary>
    /// Root controller; initialization and the score tween add nothing beyond the base.
    /// </summary>
    public class TriangleBlockPuzzleRootController : TriangleBlockPuzzleRootControllerBase
    {
    }
}
