using MatchThree;
using UnityEngine;

/// <summary>
/// A board cell by column and row, compared by value. Positions come from the static board size
/// and cell size.
/// </summary>
public class Point
{
    public static int TotalCols { get; set; }
    public static int TotalRows { get; set; }
    public static Vector2 PointSize { get; set; }

    public static Point Zero { get; } = new Point(0, 0);

    public int Col { get; }
    public int Row { get; }

    public Point(int col, int row)
    {
        Col = col;
        Row = row;
    }

    /// <summary>
    /// Centre of the cell on a TotalCols x TotalRows board centred on the origin, cells PointSize
    /// apart: columns along x, rows along y.
    /// </summary>
    public Vector3 GetPos()
    {
        float x = (Col - (TotalCols - 1) / 2f) * PointSize.x;
        float y = (Row - (TotalRows - 1) / 2f) * PointSize.y;
        return new Vector3(x, y, 0f);
    }

    /// <summary>
    /// Direction from one cell to an adjacent one, NONE when they are not adjacent. UP is the
    /// lower row, as in DotConnectLevel.GetBitmask and MaskExtensions (top = y - 1), so the bits
    /// match those masks.
    /// </summary>
    public static PointDirection GetDirection(Point from, Point to)
    {
        Point delta = to - from;
        if (delta.Col == 0 && delta.Row == -1)
        {
            return PointDirection.UP;
        }
        if (delta.Col == 1 && delta.Row == 0)
        {
            return PointDirection.RIGHT;
        }
        if (delta.Col == 0 && delta.Row == 1)
        {
            return PointDirection.DOWN;
        }
        if (delta.Col == -1 && delta.Row == 0)
        {
            return PointDirection.LEFT;
        }
        return PointDirection.NONE;
    }

    public static Point operator -(Point a, Point b)
    {
        return new Point(a.Col - b.Col, a.Row - b.Row);
    }

    public static bool operator ==(Point a, Point b)
    {
        if (ReferenceEquals(a, b))
        {
            return true;
        }
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        {
            return false;
        }
        return a.Col == b.Col && a.Row == b.Row;
    }

    public static bool operator !=(Point a, Point b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return this == (obj as Point);
    }

    public override int GetHashCode()
    {
        return (Col * 397) ^ Row;
    }
}
