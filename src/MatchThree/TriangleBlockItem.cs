using System;

namespace MatchThree
{
    /// <summary>
    /// Descriptor of a triangle-block piece; it carries no data yet.
    /// </summary>
    [Serializable]
    public class TriangleBlockItem
    {
    }
}
