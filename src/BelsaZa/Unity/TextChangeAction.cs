namespace BelsaZa.Unity
{
    /// <summary>
    /// Whether a text update replaces the value or adds to it.
    /// </summary>
    public enum TextChangeAction
    {
        Set,
        Add
    }
}
