using System;

namespace MatchThree
{
    /// <summary>
    /// Where a hexagon cell's position is taken; only the centre is used.
    /// </summary>
    public enum PointAlign
    {
        Center
    }

    /// <summary>
    /// One bit per neighbour, so a tile's directions can be joined into a mask.
    /// </summary>
    [Flags]
    public enum PointDirection
    {
        NONE = 0,
        UP = 1,
        RIGHT = 2,
        DOWN = 4,
        LEFT = 8
    }

    public enum LevelDirection
    {
        None,
        Next,
        Previous
    }

    public enum OnAxis
    {
        No,
        Vertical,
        Horizon
    }

    public enum DotConnectTileType
    {
        None,
        Root,
        Bridge,
        Lock
    }

    public enum MyEnumCondition
    {
        True,
        False,
        GreaterThan,
        GreaterOrEqual,
        Equal,
        LessOrEqual,
        Less
    }

    public enum SubScreenState
    {
        Back,
        Home,
        Category,
        Level,
        Play,
        Setting,
        Instruction,
        LeaderBoard
    }

    public enum GameState
    {
        Play,
        Pause
    }

    public enum LimitType
    {
        Move,
        Time
    }

    /// <summary>
    /// A play mode is the index of its group in StandardCategoryGroups.
    /// </summary>
    public enum GamePlayMode
    {
        Normal,
        Time
    }

    public enum PopupEnum
    {
        Pause,
        Win,
        GameOver
    }

    public enum TriangleSkillEnum
    {
        None
    }
}
