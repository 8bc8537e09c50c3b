using UnityEngine;

/// <summary>
/// A cell of a hexagon board: columns PointSize apart, every odd column half a cell higher.
/// </summary>
public class HexaPoint : Point
{
    public HexaPoint(int col, int row) : base(col, row)
    {
    }

    /// <summary>
    /// Centre of the hexagon cell, with the whole board (odd columns' half cell included) centred
    /// on the origin. Center is the only alignment.
    /// </summary>
    public Vector3 GetPosHexa(MatchThree.PointAlign align = MatchThree.PointAlign.Center)
    {
        // With more than one column the odd columns reach half a cell above the even ones.
        float boardShift = TotalCols > 1 ? 0.5f : 0f;
        float columnShift = (Col & 1) == 1 ? 0.5f : 0f;
        Vector3 pos = GetPos();
        pos.y += (columnShift - boardShift / 2f) * PointSize.y;
        return pos;
    }
}
