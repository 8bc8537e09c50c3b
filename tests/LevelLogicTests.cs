/*
 * Tests the level logic outside the booted kernel: StandardLevelSystem moving over a hand-built
 * category group, ClassicStats saved in PlayerPrefs, and DotConnectLevel tile maps, path lookup,
 * board geometry and cloning. xUnit makes a new class instance for each test, so
 * StandardLevelSystemTests builds and initialises a fresh system every time. DotConnectLevelTests
 * build their boards in static helpers, so no test sees another test's changes.
 */
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;
using Xunit;

namespace GameTests
{
    /// <summary>StandardLevelSystem over one group of two categories (2 and 3 levels).</summary>
    public class StandardLevelSystemTests : SceneTest
    {
        /// <summary>
        /// The group holds first and then second, so their category ids are 0 and 1, and the only
        /// group id is 0.
        /// </summary>
        readonly DotConnectCategory first, second;
        readonly StandardLevelSystem system;

        public StandardLevelSystemTests()
        {
            first = Category(2);
            second = Category(3);
            var group = Make<CategoryGroup>("group");
            group.Categories.Add(first);
            group.Categories.Add(second);
            system = new StandardLevelSystem(new List<CategoryGroup> { group });
            // Init runs before any SetCurrentLevel call in every test here.
            system.Init();
        }

        /// <summary>
        /// The levels are 1x1 boards, because only how many there are and which instance is which
        /// matter to these tests.
        /// </summary>
        DotConnectCategory Category(int levels)
        {
            var category = Make<DotConnectCategory>("category");
            for (int i = 0; i < levels; i++) category.AddLevel(new DotConnectLevel { nCols = 1, nRows = 1 });
            return category;
        }

        /// <summary>
        /// Checks group 0 and the given ids, and checks that Descriptor is the very level instance
        /// the category stores.
        /// </summary>
        static void AssertLevel(uFrameLevel level, int categoryId, int levelId, DotConnectCategory category)
        {
            Assert.Equal((0, categoryId, levelId), (level.GroupId, level.CategoryId, level.LevelId));
            Assert.Same(category.DotConnectLevels[levelId], level.Descriptor);
        }

        [Fact]
        public void SetsLevelByIdsThenMovesByDirection()
        {
            // Level 1 of second is the middle of its three levels, so it has both neighbours:
            // previous is (1, 0) and next is (1, 2).
            Assert.True(system.SetCurrentLevel(0, 1, 1));
            AssertLevel(system.CurrentLevel, 1, 1, second);
            AssertLevel(system.PreviousLevel, 1, 0, second);
            AssertLevel(system.NextLevel, 1, 2, second);

            // Next and then Previous each move one level within the same category.
            Assert.True(system.SetCurrentLevel(LevelDirection.Next));
            AssertLevel(system.CurrentLevel, 1, 2, second);
            Assert.True(system.SetCurrentLevel(LevelDirection.Previous));
            AssertLevel(system.CurrentLevel, 1, 1, second);
        }

        /// <summary>
        /// Each row goes one past a valid id: group 1 with one group, category 2 with two
        /// categories, level 2 in first, which has two levels.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 0)]
        [InlineData(0, 2, 0)]
        [InlineData(0, 0, 2)]
        public void IdsPastTheEndFailAndKeepTheCurrentLevel(int groupId, int categoryId, int levelId)
        {
            // A valid level is set first, so the failure can be shown to keep that exact instance
            // as current.
            system.SetCurrentLevel(0, 0, 1);
            var before = system.CurrentLevel;

            Assert.False(system.SetCurrentLevel(groupId, categoryId, levelId));
            Assert.Same(before, system.CurrentLevel);
        }

        [Fact]
        public void NextAndPreviousStopAtTheCategoryEdges()
        {
            // Level 1 is the last of first's two levels. NextLevel is null and Next fails instead
            // of moving on into second.
            system.SetCurrentLevel(0, 0, 1);
            Assert.Null(system.NextLevel);
            Assert.False(system.SetCurrentLevel(LevelDirection.Next));
            AssertLevel(system.CurrentLevel, 0, 1, first);

            // After stepping back to level 0, Previous also fails, so the current level stays
            // inside the category at both of its edges.
            Assert.True(system.SetCurrentLevel(LevelDirection.Previous));
            Assert.Null(system.PreviousLevel);
            Assert.False(system.SetCurrentLevel(LevelDirection.Previous));
            AssertLevel(system.CurrentLevel, 0, 0, first);
        }

        [Fact]
        public void NoneSucceedsOnlyWithACurrentLevel()
        {
            // None returns false while no level has been set, and true once one has.
            Assert.False(system.SetCurrentLevel(LevelDirection.None));
            system.SetCurrentLevel(0, 0, 0);
            Assert.True(system.SetCurrentLevel(LevelDirection.None));
        }
    }

    /// <summary>ClassicStats in PlayerPrefs.</summary>
    public class ClassicStatsTests
    {
        [Fact]
        public void SavedStatsReloadWithTheirWinRate()
        {
            // DeleteAll clears every stored preference, so a new ClassicStats starts with no saved
            // games and a win rate of 0.
            PlayerPrefs.DeleteAll();
            Assert.Equal(0, new ClassicStats().WinRate);
            new ClassicStats { GameWin = 2, GameLose = 1, BestTime = 90, BestScores = 500 }.Save();

            var loaded = new ClassicStats();

            // A fresh instance reads back all four values that Save wrote.
            Assert.Equal((2, 1, 90, 500), (loaded.GameWin, loaded.GameLose, loaded.BestTime, loaded.BestScores));
            // TotalGame is 2 wins + 1 loss = 3.
            Assert.Equal(3, loaded.TotalGame);
            // 2 of 3 games is 66.7%, and WinRate gives 66. The percentage is cut off, not rounded
            // up to 67.
            Assert.Equal(66, loaded.WinRate);
        }
    }

    /// <summary>
    /// Dot-connect levels. Cells are row-major; on the 3x2 board below path 0 runs
    /// 0-1-2 along the top row, path 1 joins 3-4 and cell 5 is locked.
    ///   0 1 2
    ///   3 4 5
    /// Bitmask bits: 1 up, 2 right, 4 down, 8 left.
    /// </summary>
    public class DotConnectLevelTests
    {
        static DotConnectPath Path(params int[] points) => new DotConnectPath { Points = points.ToList() };

        static DotConnectLevel Level() => new DotConnectLevel
        {
            nCols = 3, nRows = 2, TimeLimit = 30,
            LockedPoints = new List<int> { 5 },
            Paths = new List<DotConnectPath> { Path(0, 1, 2), Path(3, 4) },
        };

        /// <summary>3x3 board where path 0 runs down the middle column (1-4-7) and path 1 along
        /// the middle row (3-4-5), crossing on the bridge at 4.</summary>
        static DotConnectLevel BridgeLevel() => new DotConnectLevel
        {
            nCols = 3, nRows = 3,
            BridgePoints = new List<int> { 4 },
            Paths = new List<DotConnectPath> { Path(1, 4, 7), Path(3, 4, 5) },
        };

        /// <summary>
        /// Puts type, colour and bitmask into one tuple, so a single Equal checks all three.
        /// </summary>
        static (DotConnectTileType, int, int) Tile(DotConnectTile t) => (t.TileType, t.Color, t.Bitmask);

        [Fact]
        public void FinishMapLinksEachPathInItsColour()
        {
            var map = Level().GetFinishTileMap();

            Assert.Equal(6, map.Length);
            // Cell 0 links only right (2). Cell 1 links left and right (8|2 = 10) and, as the
            // path's middle cell, has type None. Cell 2 links only left (8). The colour is the
            // path's index in Paths.
            Assert.Equal((DotConnectTileType.Root, 0, 2), Tile(map[0]));
            Assert.Equal((DotConnectTileType.None, 0, 10), Tile(map[1]));
            Assert.Equal((DotConnectTileType.Root, 0, 8), Tile(map[2]));
            // Path 1 gives 3 the right bit (2) and 4 the left bit (8). Locked cell 5 gets type
            // Lock with no links.
            Assert.Equal((DotConnectTileType.Root, 1, 2), Tile(map[3]));
            Assert.Equal((DotConnectTileType.Root, 1, 8), Tile(map[4]));
            Assert.Equal((DotConnectTileType.Lock, 0, 0), Tile(map[5]));
        }

        [Fact]
        public void FinishMapBridgeTakesTheVerticalColourAndTheHorizontalBridgeColour()
        {
            var bridge = BridgeLevel().GetFinishTileMap()[4];

            // Both paths pass through the bridge, so its bitmask is 1|2|4|8 = 15. Color 0 comes
            // from the vertical path 1-4-7 and BridgeColor 1 from the horizontal path 3-4-5.
            Assert.Equal((DotConnectTileType.Bridge, 0, 15), Tile(bridge));
            Assert.Equal(1, bridge.BridgeColor);
        }

        [Fact]
        public void MapInProgressShowsRootsAndTheDrawnPart()
        {
            var level = Level();

            // Only 0-1 of path 0 is drawn. Cell 0 links right (2), cell 1 is entered from the left
            // (8), and endpoint 2 shows as a Root with no links yet. The undrawn path 1 still
            // shows its root at 4 with bitmask 0.
            var map = level.GetTileMapAt(new List<DotConnectPath> { Path(0, 1) });

            Assert.Equal((DotConnectTileType.Root, 0, 2), Tile(map[0]));
            Assert.Equal((DotConnectTileType.None, 0, 8), Tile(map[1]));
            Assert.Equal((DotConnectTileType.Root, 0, 0), Tile(map[2]));
            Assert.Equal((DotConnectTileType.Root, 1, 0), Tile(map[4]));
            Assert.Equal((DotConnectTileType.Lock, 0, 0), Tile(map[5]));
            // With null for the drawn paths, no cell has any link.
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, level.GetTileMapAt(null).Select(t => t.Bitmask));
        }

        [Fact]
        public void MapInProgressBridgeColoursByDirectionOfEntry()
        {
            // Path 1-4 enters the bridge from above (1) and 3-4 enters it from the left (8),
            // giving 9. The colours still follow the axis: vertical 0, horizontal 1.
            var map = BridgeLevel().GetTileMapAt(new List<DotConnectPath> { Path(1, 4), Path(3, 4) });

            Assert.Equal((0, 1, 1 | 8), (map[4].Color, map[4].BridgeColor, map[4].Bitmask));
        }

        /// <summary>
        /// Rows: 4-5 touches path 1's endpoint 4, giving 1. A lone 0 is path 0's endpoint, giving
        /// 0. 1-5 touches no endpoint, because 1 is a middle cell and 5 is locked, giving -1.
        /// </summary>
        [Theory]
        [InlineData(new[] { 4, 5 }, 1)]
        [InlineData(new[] { 0 }, 0)]
        [InlineData(new[] { 1, 5 }, -1)]
        public void ColourOfAPathComesFromTheEndpointItTouches(int[] points, int colour)
        {
            Assert.Equal(colour, Level().GetColorOfPath(points.ToList()));
        }

        [Fact]
        public void PathAtACell()
        {
            var level = Level();
            // Cell 1 is on path 0 and cell 4 on path 1. Locked cell 5 is on no path, so the result
            // is null. The two-argument form returns path 1, which matches cell 3 = column 0 + row
            // 1 × 3 columns.
            Assert.Same(level.Paths[0], level.HavePathAt(1));
            Assert.Same(level.Paths[1], level.HavePathAt(4));
            Assert.Null(level.HavePathAt(5));
            Assert.Same(level.Paths[1], level.HavePathAt(0, 1));
        }

        /// <summary>
        /// On the 3x3 board, 0 and 2 share row 0 and 1 and 7 share column 1. The diagonal pair 0-4
        /// and the same-cell pair 4-4 give No.
        /// </summary>
        [Theory]
        [InlineData(0, 2, OnAxis.Horizon)]
        [InlineData(1, 7, OnAxis.Vertical)]
        [InlineData(0, 4, OnAxis.No)]
        [InlineData(4, 4, OnAxis.No)]
        public void AxisOfTwoCells(int from, int to, OnAxis axis)
        {
            Assert.Equal(axis, BridgeLevel().GetOnAxis(from, to));
        }

        /// <summary>
        /// 4 and 8 are diagonal. 2 and 3 differ by one, but 2 ends row 0 and 3 starts row 1, so
        /// they are not neighbours either.
        /// </summary>
        [Theory]
        [InlineData(4, 8)]
        [InlineData(2, 3)]
        public void CellsThatAreNotNeighboursHaveNoBitmask(int from, int to)
        {
            Assert.Equal(0, BridgeLevel().GetBitmask(from, to));
        }

        [Fact]
        public void CloneIsADeepCopy()
        {
            var level = Level();
            // Clone returns an object, so it is cast back to DotConnectLevel.
            var clone = (DotConnectLevel)level.Clone();

            Assert.Equal((3, 2, 30), (clone.nCols, clone.nRows, clone.TimeLimit));
            Assert.Equal(new[] { 5 }, clone.LockedPoints);
            Assert.Equal(level.Paths.Select(p => p.Points), clone.Paths.Select(p => p.Points));

            // Changing the clone's lists leaves the original's lists as they were, so the lists
            // are copied and not shared.
            clone.Paths[0].Points.Add(5);
            clone.LockedPoints.Clear();
            Assert.Equal(new[] { 0, 1, 2 }, level.Paths[0].Points);
            Assert.Equal(new[] { 5 }, level.LockedPoints);
        }
    }
}
