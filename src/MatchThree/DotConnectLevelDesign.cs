/*
 * Defines a dot-connect puzzle on an nCols by nRows grid whose cells are addressed by row-major
 * index, with lock cells, bridge cells and one solution path per color. A path's position in Paths
 * is its color. GetFinishTileMap renders the full solution, while GetTileMapAt renders only the
 * design endpoints plus the player's drawn paths. Both build a flat tile array in the same order:
 * plain tiles, then locks, then bridges, then path data. Both OR GetBitmask's direction bits into
 * each tile, so a cell records every side it connects on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchThree
{
    [System.Serializable]
    public class DotConnectTile
    {
        /// <summary>
        /// Bitmask holds the sides a path leaves this tile through, using GetBitmask's bits. Color
        /// is a path index, and BridgeColor is the second path's index on a bridge tile. Color
        /// defaults to 0, which is also the first path's index.
        /// </summary>
        public int Bitmask, Color;
        public DotConnectTileType TileType;
        public int BridgeColor;
    }

    [System.Serializable]
    public class DotConnectPath
    {
        public List<int> Points = new List<int>();
    }


    [System.Serializable]
    public class DotConnectLevel: LevelBase
    {
        public int nCols, nRows;
        public List<int> BridgePoints = new List<int>(), 
            LockedPoints = new List<int>();
        public List<DotConnectPath> Paths = new List<DotConnectPath>();

        /// <summary>
        /// Copies the scoring fields and grid size and gives the clone its own lists and path
        /// objects, so edits to the clone do not touch this level.
        /// </summary>
        public override LevelBase Clone()
        {
            var clone = new DotConnectLevel();
            clone.TimeLimit = TimeLimit;
            clone.Award = Award;
            clone.TargetScore = TargetScore;
            clone.nCols = nCols;
            clone.nRows = nRows;
            clone.BridgePoints = new List<int>(BridgePoints);
            clone.LockedPoints = new List<int>(LockedPoints);
            clone.Paths = new List<DotConnectPath>();
            foreach (var path in Paths)
            {
                DotConnectPath dotConnectPath = new DotConnectPath();
                dotConnectPath.Points = new List<int>(path.Points);
                clone.Paths.Add(dotConnectPath);
            }
            return clone;
        }

        public override LevelBase CloneAndRotate()
        {
            return Clone();
        }

        public Point ConvertToPoint(int index)
        {
            // Inverse of ConvertToIndex. With nCols 5, index 17 gives column 17 % 5 = 2 and row 17
            // / 5 = 3. The division is already integer, so CeilToInt does not change it.
            return new Point(index % nCols, Mathf.CeilToInt(index / nCols));
        }

        public int ConvertToIndex(Point point)
        {
            return point.Row * nCols + point.Col;
        }

        /// <summary>
        /// Row-major like ConvertToIndex(Point): (col 2, row 3) with nCols 5 gives 17.
        /// </summary>
        public int ConvertToIndex(int col, int row)
        {
            return row * nCols + col;
        }
        
        public bool MapFinish()
        {
            return true;
        }

        public DotConnectTile[] GetFinishTileMap()
        {
            var result = new DotConnectTile[nCols * nRows];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new DotConnectTile();
            }

            foreach (var lockedPoint in LockedPoints)
            {
                result[lockedPoint].TileType = DotConnectTileType.Lock;
            }

            // Bridges are applied after locks, so a cell listed in both ends up as a Bridge.
            foreach (var bridgePoint in BridgePoints)
            {
                result[bridgePoint].TileType = DotConnectTileType.Bridge;
            }
            for (int color = 0; color < Paths.Count; color++)
            {
                for (int iPoint = 0; iPoint < Paths[color].Points.Count; iPoint++) {
                    var point = Paths[color].Points[iPoint];
                    // Because && binds tighter than ||, the first point always becomes a Root,
                    // while the last point becomes one only if its tile is not a Bridge.
                    if (iPoint == 0 || iPoint == (Paths[color].Points.Count-1) && result[point].TileType != DotConnectTileType.Bridge )
                    {
                        result[point].TileType = DotConnectTileType.Root;
                    }

                    // Worked example with nCols 5 and path 6, 7, 12: cell 6 gets 2 (right), cell 7
                    // gets 8 | 4 = 12 (left and down), and cell 12 gets 1 (up).
                    if (iPoint == 0)
                    {
                        // A one-point path has no neighbour, so its tile gets no connection bits.
                        // That point is also the last one, which the else-if never reaches.
                        if (Paths[color].Points.Count == 1)
                        {
                            result[point].Bitmask |= 0;
                        }
                        else {
                            result[point].Bitmask |= GetBitmask(point, Paths[color].Points[iPoint + 1]);
                        }
                        
                    }
                    else if (iPoint == Paths[color].Points.Count - 1)
                    {
                        result[point].Bitmask |= GetBitmask(point, Paths[color].Points[iPoint - 1]);
                    }
                    else
                    {
                        var bitmask1 = GetBitmask(point, Paths[color].Points[iPoint - 1]);
                        var bitmask2 = GetBitmask(point, Paths[color].Points[iPoint + 1]);
                        result[point].Bitmask |= (bitmask1) | (bitmask2);
                    }

                    // On a bridge cell the two crossing paths are kept apart: a step arriving from
                    // above or below (bits 1 or 4) takes Color, and any other step takes
                    // BridgeColor.
                    if (BridgePoints.IndexOf(point) == -1)
                    {
                        result[point].Color = color;
                    }
                    else
                    {
                        bool isVerticalMove = (GetBitmask(point, Paths[color].Points[iPoint - 1]) & 5) != 0;
                        if (isVerticalMove)
                        {
                            result[point].Color = color;
                        }
                        else
                        {
                            result[point].BridgeColor = color;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the color of the first design path whose first or last point appears in the
        /// given list, or -1 if the list touches no endpoint.
        /// </summary>
        public int GetColorOfPath(List<int> path)
        {
            foreach (var pp in Paths)
            {
                if (path.IndexOf(pp.Points.First()) >= 0 || path.IndexOf(pp.Points.Last()) >= 0)
                {
                    return Paths.IndexOf(pp);
                }
            }
            return -1;
        }

        public DotConnectTile[] GetTileMapAt(List<DotConnectPath> currentPaths)
        {
            var result = new DotConnectTile[nCols * nRows];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new DotConnectTile();
            }

            foreach (var lockedPoint in LockedPoints)
            {
                result[lockedPoint].TileType = DotConnectTileType.Lock;
            }

            foreach (var bridgePoint in BridgePoints)
            {
                result[bridgePoint].TileType = DotConnectTileType.Bridge;
            }
            

            // Only endpoints are drawn from the design, each tagged Root and coloured with its
            // path's index.
            foreach (var pp in Paths)
            {
                result[pp.Points.First()].TileType = DotConnectTileType.Root;
                result[pp.Points.Last()].TileType = DotConnectTileType.Root;
                result[pp.Points.First()].Color = Paths.IndexOf(pp);
                result[pp.Points.Last()].Color = Paths.IndexOf(pp);
            }

            if (currentPaths != null)
            {
                foreach (var path in currentPaths)
                {
                    // A drawn path takes the color of the tile at its first point. That is a
                    // design endpoint's color when the player started from one, and 0 otherwise.
                    var color = result[path.Points.First()].Color;
                    for (int iPoint = 0; iPoint < path.Points.Count; iPoint++)
                    {
                        var point = path.Points[iPoint];
                        bool isBridged = BridgePoints.IndexOf(point) >= 0;
                        // A bridge cell reached by a horizontal step (bits 2 or 8, mask 10)
                        // records the path in BridgeColor; any other step records it in Color.
                        if (isBridged && (GetBitmask(point, path.Points[iPoint-1]) & 10) != 0)
                        {
                            result[point].BridgeColor = color;
                        }
                        else
                        {
                            result[point].Color = color;
                        }
                        var mask1 = iPoint <= 0 ? 0 : GetBitmask(point, path.Points[iPoint - 1]);
                        var mask2 = iPoint >= path.Points.Count - 1 ? 0 : GetBitmask(point, path.Points[iPoint + 1]);
                        result[point].Bitmask |= (mask1) | (mask2);
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Returns one bit for the side of point1 that point2 lies on: 1 for one row up, 2 for one
        /// column right, 4 for one row down, 8 for one column left. Equal or non-adjacent cells
        /// give 0. For example, with nCols 5, GetBitmask(7, 12) is 4.
        /// </summary>
        public int GetBitmask(int point1, int point2)
        {
            var direction = ConvertToPoint(point2) - ConvertToPoint(point1);
            int bitmask = System.Convert.ToInt32(direction.Col == 0 && direction.Row == -1) |
                          System.Convert.ToInt32(direction.Col == 1 && direction.Row == 0) << 1 |
                          System.Convert.ToInt32(direction.Col == 0 && direction.Row == 1) << 2 |
                          System.Convert.ToInt32(direction.Col == -1 && direction.Row == 0) << 3;
            return bitmask;
        }

        /// <summary>
        /// Neu co path tai toa do
        /// </summary>
        public DotConnectPath HavePathAt(int col, int row)
        {
            // Returns the first path, in Paths order, that passes through the cell as an endpoint
            // or midway, or null when none does.
            var index = ConvertToIndex(col, row);
            for (int pathIndex = 0; pathIndex < Paths.Count; pathIndex++)
            {
                foreach (var pointIndex in Paths[pathIndex].Points)
                {
                    if (pointIndex == index)
                    {
                        return Paths[pathIndex];
                    }
                }
            }
            return null;
        }


        public DotConnectPath HavePathAt(int index)
        {
            for (int pathIndex = 0; pathIndex < Paths.Count; pathIndex++)
            {
                foreach (var pointIndex in Paths[pathIndex].Points)
                {
                    if (pointIndex == index)
                    {
                        return Paths[pathIndex];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Any pair on the same column is Vertical and any pair on the same row is Horizon, however
        /// far apart. Diagonal pairs and identical points give No.
        /// </summary>
        public OnAxis GetOnAxis(int point1, int point2)
        {
            var direction = ConvertToPoint(point2) - ConvertToPoint(point1);
            if (direction.Col == 0 && direction.Row != 0)
            {
                return OnAxis.Vertical;
            } 
            if (direction.Row == 0 && direction.Col != 0)
            {
                return OnAxis.Horizon;
            }
            return OnAxis.No;
        }

    }
}
