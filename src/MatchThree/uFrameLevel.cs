namespace MatchThree
{
    /// <summary>
    /// A level by group, category and level id, with its descriptor.
    /// </summary>
    public class uFrameLevel
    {
        public int GroupId;
        public int CategoryId;
        public int LevelId;
        public LevelBase Descriptor;
    }
}
