namespace MatchThree
{
    /// <summary>
    /// Piece controller; initialization and the piece commands add nothing beyond the base.
    /// </summary>
    public class TriangleBlockItemController : TriangleBlockItemControllerBase
    {
    }
}
