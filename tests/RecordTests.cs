/*
 * Tests PlayerDataManager records. AddData compares a new result with the stored record for the
 * same level. SaveData writes the records to MyDB.db in the fixture's GAME_DATA_PATH folder, and
 * LoadData on a fresh manager reads them back from there.
 */
using System.Collections.Generic;
using System.IO;
using MatchThree;
using Xunit;

namespace GameTests
{
    /// <summary>The player's level records, kept through SQLite in the data folder.</summary>
    public class RecordTests : KernelTest
    {
        public RecordTests(KernelFixture fixture) : base(fixture) { }

        static PlayerLevelData Data(int groupId, int levelId, int stars, int moves) =>
            new PlayerLevelData { GroupId = groupId, CategoryId = 0, LevelId = levelId, nStar = stars, nMoves = moves };

        [Fact]
        public void ARecordIsSavedAndLoadedBack()
        {
            // This is the booted kernel's manager, so its save goes to the fixture's folder.
            var records = Levels.PlayerDataManager;
            var result = records.AddData(Data(1, 1, 2, 9));
            // The first record for a level counts both as a first save and as a new record,
            // holding its moves.
            Assert.Equal((true, true, 9), (result.FirstTimeSaved, result.IsNewRecord, result.Record));

            records.SaveData();
            var loaded = new PlayerDataManager();
            loaded.LoadData();

            Assert.True(File.Exists(Path.Combine(Fixture.DataPath, "MyDB.db")));
            var row = loaded.GetLevelData(1, 0, 1);
            Assert.Equal((2, 9), (row.nStar, row.nMoves));
            Assert.Null(loaded.GetLevelData(0, 0, 1));
        }

        [Theory]
        [InlineData(3, 12, true)]
        [InlineData(2, 8, true)]
        [InlineData(2, 10, false)]
        [InlineData(1, 5, false)]
        public void MoreStarsOrEqualStarsInFewerMovesBeatTheRecord(int stars, int moves, bool better)
        {
            // A standalone manager with an empty list, so no file is involved.
            var records = new PlayerDataManager { LevelData = new List<PlayerLevelData>() };
            // The stored record is 2 stars in 10 moves. 3 stars beats it even with more moves, and
            // 2 stars in 8 moves beats it. 2 stars in 10 moves ties and does not beat it, and 1
            // star loses even with fewer moves.
            records.AddData(Data(0, 0, 2, 10));

            var result = records.AddData(Data(0, 0, stars, moves));

            Assert.Equal((better, false, better ? moves : 10), (result.IsNewRecord, result.FirstTimeSaved, result.Record));
            // A level keeps a single entry, updated only when the result is better.
            var kept = Assert.Single(records.LevelData);
            Assert.Equal(better ? (stars, moves) : (2, 10), (kept.nStar, kept.nMoves));
        }

        [Fact]
        public void SavingAgainDoesNotDuplicateRows()
        {
            var records = new PlayerDataManager { LevelData = new List<PlayerLevelData> { Data(0, 1, 3, 7) } };
            // A second save followed by a load still finds one row, so saving does not add the
            // same rows again.
            records.SaveData();
            records.SaveData();

            var loaded = new PlayerDataManager();
            loaded.LoadData();

            var row = Assert.Single(loaded.LevelData);
            Assert.Equal((0, 1, 3, 7), (row.GroupId, row.LevelId, row.nStar, row.nMoves));
        }
    }
}
