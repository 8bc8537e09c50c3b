/*
 * Exercises the grid path finder and the tile-board layouts using boards drawn as text rows or
 * bool maps. Grid turns rows into PathItems with four-way adjacency, so each path test depends
 * only on walls and bounds. The tile-board tests share static Point sizing, so each one first
 * calls Board, which resets TotalCols, TotalRows and PointSize to a 2x2 grid of 10x10 cells.
 * Expected positions come from the same Point and HexaPoint methods the board uses, so the tests
 * check placement and order, not fixed coordinates.
 */
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    /// <summary>Path finding over grids drawn as text ('#' is a wall, row 0 first).</summary>
    public class PathFindingTests
    {
        /// <summary>
        /// Each '.' cell becomes a PathItem at Point(column, row). Its Adjacents are the open
        /// neighbours, tried right, down, left, up.
        /// </summary>
        static PathFinding Grid(params string[] rows)
        {
            // The bounds check comes before the row indexing, so edge neighbours and rows of
            // different lengths never index outside a string.
            bool Open(int c, int r) => r >= 0 && r < rows.Length && c >= 0 && c < rows[r].Length && rows[r][c] == '.';
            var items = new List<PathItem>();
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (Open(c, r))
                    {
                        var item = new PathItem { Point = new Point(c, r) };
                        foreach (var (dc, dr) in new[] { (1, 0), (0, 1), (-1, 0), (0, -1) })
                            if (Open(c + dc, r + dr)) item.Adjacents.Add(new Point(c + dc, r + dr));
                        items.Add(item);
                    }
            return new PathFinding(items);
        }

        static Point P(int col, int row) => new Point(col, row);

        [Fact]
        public void FindPathTakesTheShortestWayAroundTheWall()
        {
            // Column 1 is walled in rows 0 and 1, so the only route from (0,0) to (2,0) goes down
            // column 0, across row 2 and up column 2: seven points, both ends included.
            var grid = Grid(".#.", ".#.", "...");

            var path = grid.FindPath(P(0, 0), P(2, 0));

            Assert.Equal(new[] { P(0, 0), P(0, 1), P(0, 2), P(1, 2), P(2, 2), P(2, 1), P(2, 0) }, path);
        }

        [Fact]
        public void FindPathGivesNullForAnUnreachablePointAndOnePointForItself()
        {
            // The wall leaves the two open cells with no adjacency, so no path exists. Asking for
            // a cell's path to itself still returns that cell.
            var grid = Grid(".#.");
            Assert.Null(grid.FindPath(P(0, 0), P(2, 0)));
            Assert.Equal(new[] { P(2, 0) }, grid.FindPath(P(2, 0), P(2, 0)));
        }

        [Fact]
        public void OilSpillListsEachReachablePointOnceByDistance()
        {
            // Of the six open cells, the two in column 3 are cut off by the wall. That leaves 4:
            // the start at distance 0, (1,0) and (0,1) at distance 1, and (1,1) at distance 2.
            var spill = Grid("..#.", "..#.").OilSpill(P(0, 0));

            Assert.Equal(4, spill.Count);
            Assert.Equal(P(0, 0), spill[0]);
            // Points at the same distance may come in either order, so they are sorted by column
            // before comparing.
            Assert.Equal(new[] { P(0, 1), P(1, 0) }, spill.Skip(1).Take(2).OrderBy(p => p.Col));
            Assert.Equal(P(1, 1), spill[3]);
        }

        [Fact]
        public void PathTileMasksJoinTheNeighbours()
        {
            var path = new List<Point> { P(0, 0), P(1, 0), P(1, 1) };

            // Traced on this path: (0,0) has only a neighbour to its right, giving 2. (1,0) has
            // one neighbour to its left and one in the next row, giving 8 and 4. (1,1) has only a
            // neighbour in the row before it, giving 1.
            var masks = path.GetPathTiles().Select(t => t.Mask);

            // UP is the lower row (1), RIGHT 2, DOWN 4, LEFT 8, as in the dot-connect masks.
            Assert.Equal(new[] { 2, 8 | 4, 1 }, masks);
        }
    }

    /// <summary>Corner masks, the tile board in its three layouts, and MyTests' hex grid.</summary>
    public class TileBoardTests : SceneTest
    {
        /// <summary>
        /// Drops z so positions compare as tuples.
        /// </summary>
        static (float, float) XY(Vector3 v) => (v.x, v.y);

        [Fact]
        public void MaskMapSetsOneBitPerFilledCellAtEachCorner()
        {
            // A single filled cell sets one bit in each of its four corners. Corner [0,0] gets 4,
            // [0,1] gets 2, [1,0] gets 8 and [1,1] gets 1.
            Assert.Equal(new[,] { { 4, 2 }, { 8, 1 } }, MaskExtensions.GetMaskMap(new[,] { { true } }));

            // The corner map is one larger than the cell map in each dimension: 3x2 cells give 4x3
            // corners.
            var wide = MaskExtensions.GetMaskMap(new bool[3, 2]);
            Assert.Equal((4, 3), (wide.GetLength(0), wide.GetLength(1)));
        }

        MaskTilesBoard Board()
        {
            // These statics are shared with every other test, including MyTests, which changes
            // PointSize. They are reset here before each board is made.
            Point.TotalCols = 2;
            Point.TotalRows = 2;
            Point.PointSize = new Vector2(10, 10);
            var board = Make<MaskTilesBoard>("board");
            board.NonBimaskTileSprite = new Sprite();
            // Sixteen sprites cover every 4-bit corner mask from 0 to 15, so MaskSprites[mask] is
            // valid for any mask.
            for (int i = 0; i < 16; i++) board.MaskSprites.Add(new Sprite());
            return board;
        }

        /// <summary>
        /// The board hides tiles it no longer needs instead of dropping them, so only active tiles
        /// count as shown.
        /// </summary>
        static MaskTilesItem[] Shown(MaskTilesBoard board) => board.Tiles.Where(t => t.gameObject.activeSelf).ToArray();

        [Fact]
        public void PlainBoardPutsATileOnEachFilledCell()
        {
            var board = Board();

            // The map's first index is the column and its second is the row, so the two true
            // entries are cells (0,0) and (1,1).
            board.Init(new[,] { { true, false }, { false, true } });

            var tiles = Shown(board);
            Assert.Equal(new[] { XY(new Point(0, 0).GetPos()), XY(new Point(1, 1).GetPos()) },
                tiles.Select(t => XY(t.Img.rectTransform.localPosition)));
            Assert.All(tiles, t => Assert.Same(board.NonBimaskTileSprite, t.Img.sprite));
            Assert.All(tiles, t => Assert.Equal((10f, 10f), (t.Img.rectTransform.sizeDelta.x, t.Img.rectTransform.sizeDelta.y)));
            // Without bitmasks, tiles sit on cell positions, so the board itself stays at the
            // origin.
            Assert.Equal((0f, 0f), XY(board.transform.localPosition));
        }

        [Fact]
        public void BitmaskBoardPutsAMaskTileOnEachTouchedCorner()
        {
            var board = Board();
            board.UseBitmask = true;

            board.Init(new[,] { { true } });

            var tiles = Shown(board);
            // Sprites follow the corner map order [0,0], [0,1], [1,0], [1,1], using the masks from
            // the single-cell mask map above.
            Assert.Equal(new[] { 4, 2, 8, 1 }.Select(m => board.MaskSprites[m]), tiles.Select(t => t.Img.sprite));
            // Corner tiles are one PointSize (10) apart.
            Assert.Equal(new[] { (0f, 0f), (0f, 10f), (10f, 0f), (10f, 10f) },
                tiles.Select(t => XY(t.Img.rectTransform.localPosition)));
            // The board is moved half a cell (5,5) back from Point.Zero, so each corner tile lands
            // on a corner of the cell.
            Assert.Equal(XY(Point.Zero.GetPos() - new Vector3(5, 5)), XY(board.transform.localPosition));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void HexagonBoardPlacesTilesOnHexagonCells(bool byField)
        {
            var board = Board();
            board.UseBitmask = true;
            var map = new[,] { { true, true }, { false, true } };

            // The IsHexa field and Init's second argument must give the same layout. Both use
            // plain tiles on hexagon cell centres even though UseBitmask is set.
            if (byField) { board.IsHexa = true; board.Init(map); }
            else board.Init(map, true);

            // True map entries [0,0], [0,1] and [1,1] become the expected hexagon cells.
            var expected = new[] { (0, 0), (0, 1), (1, 1) }
                .Select(p => XY(new HexaPoint(p.Item1, p.Item2).GetPosHexa(PointAlign.Center)));
            Assert.Equal(expected, Shown(board).Select(t => XY(t.Img.rectTransform.localPosition)));
            Assert.All(Shown(board), t => Assert.Same(board.NonBimaskTileSprite, t.Img.sprite));
        }

        [Fact]
        public void SmallerMapReusesTilesAndHidesTheRest()
        {
            var board = Board();
            // Three filled cells create three tiles.
            board.Init(new[,] { { true, true }, { true, false } });
            var firstTile = board.Tiles[0];

            board.Init(new[,] { { false, true } });

            // The second map needs one tile. The pool keeps all three, reuses the first at the new
            // cell (0,1) and hides the other two.
            Assert.Equal(3, board.Tiles.Count);
            Assert.Equal(new[] { firstTile }, Shown(board));
            Assert.Equal(XY(new Point(0, 1).GetPos()), XY(firstTile.Img.rectTransform.localPosition));
        }

        [Fact]
        public void MyTestsFitsTheHexGridToItsRect()
        {
            var go = Make("grid");
            go.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
            var grid = go.AddComponent<MyTests>();

            grid.Test();

            // Test sizes the cells from the 400x300 rect.
            Assert.Equal((120f, 120f), (Point.PointSize.x, Point.PointSize.y));
            Assert.Equal(4, grid.Images.Count);
            // A 2x2 hexagon grid, checked in column-major order.
            var expected = new[] { (0, 0), (0, 1), (1, 0), (1, 1) }
                .Select(p => XY(new HexaPoint(p.Item1, p.Item2).GetPosHexa(PointAlign.Center)));
            Assert.Equal(expected, grid.Images.Select(i => XY(i.rectTransform.localPosition)));
            Assert.All(grid.Images, i => Assert.Equal(120f, i.rectTransform.sizeDelta.x));

            // Shrinking to 1x1 keeps all four images and leaves only the first one active.
            grid.Cols = 1;
            grid.Rows = 1;
            grid.Test();
            Assert.Equal(new[] { true, false, false, false }, grid.Images.Select(i => i.gameObject.activeSelf));
        }
    }
}
