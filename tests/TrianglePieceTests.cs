/*
 * Checks the triangle-block view models made through the kernel's container: how GetATile reuses
 * tiles, JSON round trips of board, root and item models, and views that create a child view for
 * each collection item. RoundTrip writes a model to a JsonStream and reads the JSON text into a
 * separate instance. BoundView wakes a view so that the kernel binds it, after which adding to a
 * collection can be checked by the view's newest child.
 */
using System.Linq;
using MatchThree;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;
using Xunit;

namespace GameTests
{
    /// <summary>Triangle pieces' tiles, their view models' streams and the views of their collections.</summary>
    public class TrianglePieceTests : KernelTest
    {
        public TrianglePieceTests(KernelFixture fixture) : base(fixture) { }

        /// <summary>
        /// Items come from their controller, as the game creates them, and not from a bare
        /// constructor.
        /// </summary>
        static TriangleBlockItemViewModel NewItem() => Container.Resolve<TriangleBlockItemController>().CreateTriangleBlockItem();

        /// <summary>
        /// The reading stream uses the same DeepSerialize setting as the writing one. The filled
        /// target is returned.
        /// </summary>
        static T RoundTrip<T>(T model, T into, bool deep = true) where T : ViewModel
        {
            var stream = new JsonStream { DeepSerialize = deep };
            model.Write(stream);
            into.Read(new JsonStream(stream.ToJson()) { DeepSerialize = deep });
            return into;
        }

        /// <summary>
        /// A view's newest child view is the last child of its transform.
        /// </summary>
        static ViewBase LastChild(ViewBase view) => view.transform.GetChild(view.transform.childCount - 1).GetComponent<ViewBase>();

        [Fact]
        public void GetATileReusesAnInactiveTileOrCreatesOne()
        {
            var item = NewItem();
            // With no inactive tile, each call creates a new one, adds it to Tiles and registers
            // it with the tile controller.
            var first = item.GetATile();
            var second = item.GetATile();
            Assert.NotSame(first, second);
            Assert.Equal(new[] { first, second }, item.Tiles);
            Assert.Contains(second, Container.Resolve<TriangleBlockTileController>().TriangleBlockTileViewModels);

            // Once the first tile is inactive and hidden, GetATile hands it back, turns both flags
            // on again and adds nothing.
            first.Active = false;
            first.Display = false;
            Assert.Same(first, item.GetATile());
            Assert.True(first.Active && first.Display);
            Assert.Equal(2, item.Tiles.Count);
        }

        [Fact]
        public void BoardAndPiecesRoundTripThroughAJsonStream()
        {
            var board = Container.Resolve<TriangleBlockPuzzleBoardController>().CreateTriangleBlockPuzzleBoard();
            var item = NewItem();
            item.Color = 3;
            item.nRotate = 2;
            item.IsHinting = true;
            item.Active = true;
            var tile = item.GetATile();
            tile.Color = 5;
            tile.Value = 7;
            tile.IsHint = true;
            tile.Glow = true;
            // The same tile and slot instances are both in the item and on the board.
            item.RootTile = tile;
            item.Slot = new TriangleItemSlotViewModel(uFrameKernel.EventAggregator) { Active = true };
            board.IsPlaying = true;
            board.Items.Add(item);
            board.Tiles.Add(tile);
            board.Slots.Add(item.Slot);

            var copy = RoundTrip(board, new TriangleBlockPuzzleBoardViewModel(uFrameKernel.EventAggregator));

            Assert.True(copy.IsPlaying);
            var piece = Assert.Single(copy.Items);
            Assert.Equal((3, 2, true, true), (piece.Color, piece.nRotate, piece.IsHinting, piece.Active));
            // Each copy of the tile, in the piece, as RootTile and on the board, carries every
            // value. Active and Display were turned on by GetATile.
            foreach (var t in new[] { Assert.Single(piece.Tiles), piece.RootTile, Assert.Single(copy.Tiles) })
                Assert.Equal((5, 7, true, true, true, true), (t.Color, t.Value, t.IsHint, t.Glow, t.Active, t.Display));
            Assert.True(piece.Slot.Active);
            Assert.True(Assert.Single(copy.Slots).Active);

            // A piece read back still creates new tiles and registers them with the tile
            // controller.
            var added = piece.GetATile();
            Assert.Equal(2, piece.Tiles.Count);
            Assert.Same(added, piece.Tiles[1]);
            Assert.Contains(added, Container.Resolve<TriangleBlockTileController>().TriangleBlockTileViewModels);
        }

        [Fact]
        public void GameRootRoundTripsWithItsSkills()
        {
            var root = new TriangleBlockPuzzleRootViewModel(uFrameKernel.EventAggregator)
            {
                State = GameState.Pause, HintCount = 3, LimitType = LimitType.Time, nLimit = 60, BestScore = 120, ShouldUseHint = true
            };
            var skill = new TriangleBlockPuzzleSkillViewModel(uFrameKernel.EventAggregator) { Price = 5, IsUsing = true, Usable = true, DisplayScore = 9 };
            root.HexaSkills.Add(skill);
            root.ChoosingSkill = skill;

            var copy = RoundTrip(root, new TriangleBlockPuzzleRootViewModel(uFrameKernel.EventAggregator));

            // In the copy, Seconds equals nLimit, 60, although only nLimit was set on the
            // original.
            Assert.Equal((GameState.Pause, 3, LimitType.Time, 60, 60), (copy.State, copy.HintCount, copy.LimitType, copy.nLimit, copy.Seconds));
            Assert.Equal((120, true), (copy.BestScore, copy.ShouldUseHint));
            foreach (var s in new[] { Assert.Single(copy.HexaSkills), copy.ChoosingSkill })
                Assert.Equal((5, true, true, 9), (s.Price, s.IsUsing, s.Usable, s.DisplayScore));
        }

        [Fact]
        public void AShallowStreamLeavesNestedModelsAlone()
        {
            var item = NewItem();
            item.Color = 4;
            item.GetATile();
            var copy = NewItem();
            var own = copy.GetATile();

            // With DeepSerialize off, Color is copied, but the copy keeps its own single tile
            // instead of reading the source's tile.
            RoundTrip(item, copy, deep: false);

            Assert.Equal(4, copy.Color);
            Assert.Same(own, Assert.Single(copy.Tiles));
        }

        [Fact]
        public void BoardViewMakesAChildViewPerItemOfEachCollection()
        {
            var view = BoundView<TriangleBlockPuzzleBoardView>();
            var board = view.TriangleBlockPuzzleBoard;
            var children = view.transform.childCount;
            // Each of the seven tile collections makes a TriangleBlockTileView. Together with one
            // item view and one slot view, that adds 9 children.
            var collections = new[] { board.Tiles, board.HintTiles, board.BgTiles, board.ShadowTiles, board.SpawnBgTiles, board.BgTiles2, board.BgTiles3 };
            foreach (var collection in collections)
            {
                var tile = new TriangleBlockTileViewModel(uFrameKernel.EventAggregator);
                collection.Add(tile);
                Assert.Same(tile, Assert.IsType<TriangleBlockTileView>(LastChild(view)).ViewModelObject);
            }
            var item = NewItem();
            board.Items.Add(item);
            Assert.Same(item, Assert.IsType<TriangleBlockItemView>(LastChild(view)).ViewModelObject);
            var slot = new TriangleItemSlotViewModel(uFrameKernel.EventAggregator);
            board.Slots.Add(slot);
            Assert.Same(slot, Assert.IsType<TriangleItemSlotView>(LastChild(view)).ViewModelObject);
            Assert.Equal(children + 9, view.transform.childCount);

            // Turning off _BindTiles before the view wakes means that adding to Tiles creates no
            // child.
            var unbound = BoundView<TriangleBlockPuzzleBoardView>(v => v._BindTiles = false);
            unbound.TriangleBlockPuzzleBoard.Tiles.Add(new TriangleBlockTileViewModel(uFrameKernel.EventAggregator));
            Assert.Equal(0, unbound.transform.childCount);
        }

        [Fact]
        public void RootViewMakesASkillViewPerSkill()
        {
            var view = BoundView<TriangleBlockPuzzleRootView>();
            var skill = new TriangleBlockPuzzleSkillViewModel(uFrameKernel.EventAggregator);

            // Adding to HexaSkills makes a skill view as the root view's newest child.
            view.TriangleBlockPuzzleRoot.HexaSkills.Add(skill);

            Assert.Same(skill, Assert.IsType<TriangleBlockPuzzleSkillView>(LastChild(view)).ViewModelObject);
        }
    }
}
