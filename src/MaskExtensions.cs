/*
 * Turns a filled-cell grid into a corner grid one larger in each dimension, each corner coding
 * which of its up to four touching cells are filled, from 0 to 15.
 */
using System;
using UnityEngine;

public class MaskExtensions {

    public static int[,] GetMaskMap(bool[,] fillMap)
    {
        int cols = fillMap.GetLength(0);
        int rows = fillMap.GetLength(1);
        int[,] maskMap = new int[cols + 1, rows + 1];
        for (int x = 0; x < cols + 1; x++)
        {
            for (int y = 0; y < rows + 1; y++)
            {
                bool LeftBottom = x > 0 && y < rows && fillMap[x - 1, y];
                bool RightBottom = x < cols && y < rows && fillMap[x, y];

                bool LeftTop = x > 0 && y > 0 && fillMap[x - 1, y - 1];
                bool RightTop = x < cols && y > 0 && fillMap[x, y - 1];

                // A lone filled cell at (0,0) gives corners (0,0)=4, (1,0)=8, (0,1)=2 and (1,1)=1.
                maskMap[x, y] = Convert.ToInt32(LeftTop) + (Convert.ToInt32(RightTop) << 1) + (Convert.ToInt32(RightBottom) << 2) + (Convert.ToInt32(LeftBottom) << 3);
            }
        }

        return maskMap;
    }

}
