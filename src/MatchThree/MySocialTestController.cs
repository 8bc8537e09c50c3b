namespace MatchThree
{
    /// <summary>
    /// Social test controller; initialization is the base registration only.
    /// </summary>
    public class MySocialTestController : MySocialTestControllerBase
    {
    }
}
