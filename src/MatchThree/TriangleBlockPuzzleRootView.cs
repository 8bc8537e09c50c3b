namespace MatchThree
{
    
    /// <summary>
    /// Adds nothing to its base; the binding components find the view model through the class
    /// name, "TriangleBlockPuzzleRootView" less "View".
    /// </summary>
    public class TriangleBlockPuzzleRootView : TriangleBlockPuzzleRootViewBase
    {
    }
}
