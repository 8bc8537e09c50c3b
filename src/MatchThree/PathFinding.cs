/*
 * Finds routes over a graph given as a list of points with their adjacent points. PathFinding runs
 * a breadth-first search for a shortest route between two points and a flood fill for all points
 * reachable from one point. Both look up each point's neighbours through GetItem. GetPathTiles
 * turns a route into tiles whose mask records the directions to each tile's previous and next
 * point.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchThree
{
    public static class PathFindingExtension
    {
        public static List<PathTile> GetPathTiles(this List<Point> Path)
        {
            List<PathTile> pathTiles = new List<PathTile>();
            for (int i = 0; i < Path.Count; i++)
            {
                PathTile pathTile = new PathTile();
                pathTile.Point = Path[i];
                PointDirection direction = PointDirection.NONE;
                if (i > 0)
                {
                    // Endpoints get only one direction and a one-point path gets NONE; middle
                    // points combine the directions to both neighbours as flags.
                    direction |= Point.GetDirection(Path[i], Path[i - 1]);

                }
                if (i < Path.Count - 1)
                {
                    direction |= Point.GetDirection(Path[i], Path[i + 1]);

                }
                pathTile.Mask = (byte)direction;
                pathTiles.Add(pathTile);
            }
            return pathTiles;

        }
    }

    public class PathItem
    {
        public Point Point;
        public List<Point> Adjacents = new List<Point>();
    }

    public class PathTile
    {
        public Point Point;
        public int Mask;
    }



    public class PathFinding
    {
        public List<PathItem> Items;

        public PathFinding(List<PathItem> Items)
        {
            this.Items = Items;
        }

        /// <summary>
        /// Returns null for a point with no PathItem, and the searches below read Adjacents from
        /// the result, so every reached point needs an item.
        /// </summary>
        PathItem GetItem(Point point)
        {
            return Items.Find(x=>x.Point == point);
        }

        public List<Point> FindPath(Point From, Point To)
        {
            if (From == To)
            {
                UnityEngine.Debug.LogError("From and To is the same");
                return new List<Point> { From };
            }
            // AllFoundPoints marks every point already put on a route, so each point is reached
            // once, by the first and thus shortest route in step count.
            List<Point> AllFoundPoints = new List<Point>();
            List<List<Point>> currentRouteGroup = new List<List<Point>>();
            currentRouteGroup.Add(new List<Point> { From });
            AllFoundPoints.Add(From);
            bool isFound;

            do
            {
                isFound = false;
                List<List<Point>> newRouteGroup = new List<List<Point>>();
                foreach (List<Point> currentRoute in currentRouteGroup)
                {
                    // Get the last position
                    Point lastPos = currentRoute.Last();
                    PathItem item = GetItem(lastPos);
                    foreach (var point in item.Adjacents)
                    {
                        // Only use the same value one time
                        if (!AllFoundPoints.Contains(point))
                        {
                            // Create a new route and add
                            List<Point> cloneRoute = currentRoute.ToList();
                            cloneRoute.Add(point);
                            newRouteGroup.Add(cloneRoute);
                            AllFoundPoints.Add(point);
                            isFound = true;
                            // Test if found
                            if (point == To)
                            {
                                return cloneRoute;
                            }
                        }
                    }

                }
                // Each pass replaces the routes with those one step longer; when a pass adds none,
                // every reachable point has been found and To is unreachable, giving null.
                currentRouteGroup = newRouteGroup;
            }
            while (isFound);

            return null;
        }

        public List<Point> OilSpill(Point From)
        {
            List<Point> spills = new List<Point>();
            spills.Add(From);
            List<Point> currSpills = spills.ToList();
            bool isFound;
            do
            {
                List<Point> newSpills = new List<Point>();
                foreach (Point point in currSpills)
                {
                    newSpills.AddRange(GetItem(point).Adjacents);
                }
                // Duplicates between neighbours and points already spilled are dropped, so the
                // result lists From first, then each ring of new points once.
                newSpills = newSpills.Distinct().ToList();
                newSpills.RemoveAll(x => spills.Contains(x));
                spills.AddRange(newSpills);
                currSpills = newSpills;
                isFound = newSpills.Count > 0;
            } while (isFound);

            return spills;
        }





    }
}
