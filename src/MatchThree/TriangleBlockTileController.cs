namespace MatchThree
{
    /// <summary>
    /// Tile controller; initialization and the eat command add nothing beyond the base.
    /// </summary>
    public class TriangleBlockTileController : TriangleBlockTileControllerBase
    {
    }
}
