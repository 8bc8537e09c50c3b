/*
 * Keeps the player's per-level results in memory as LevelData, matched by group, category and
 * level ids, loading them from and saving them to the PlayerLevelData table of MyDB.db through
 * SQLiteManagerService. LevelData has to be set, for example by LoadData, before AddData or
 * GetLevelData is called.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite4Unity3d;

namespace MatchThree
{
    public class PlayerDataManager
    {
        public bool IsChanged;
        public List<PlayerLevelData> LevelData;

        public SaveLevelDataResult AddData(PlayerLevelData newData)
        {
            var result = new SaveLevelDataResult();
            var existing = LevelData.Find(x => x.GroupId == newData.GroupId && x.CategoryId == newData.CategoryId && x.LevelId == newData.LevelId);
            if (existing != null)
            {
                // Better means more stars, or equal stars with fewer moves: a stored 2 stars/30
                // moves is replaced by 2/25 and Record becomes 25, but a 1-star/10-move result
                // leaves it and reports 30.
                if (existing.nStar < newData.nStar || (existing.nStar == newData.nStar && existing.nMoves > newData.nMoves))
                {
                    existing.nStar = newData.nStar;
                    existing.nMoves = newData.nMoves;
                    result.IsNewRecord = true;
                    result.Record = newData.nMoves;
                }
                else
                {
                    result.Record = existing.nMoves;
                }
            }
            else
            {
                LevelData.Add(newData);
                result.IsNewRecord = true;
                result.Record = newData.nMoves;
                result.FirstTimeSaved = true;
            }
            return result;
        }

        public PlayerLevelData GetLevelData(int groupId, int categoryId, int levelId)
        {
            return LevelData.Find(x => x.GroupId == groupId && x.CategoryId == categoryId && x.LevelId == levelId);
        }

        public void LoadData()
        {
            using (var connection = SQLiteManagerService.Instance.Connection("MyDB.db"))
            {
                LevelData = connection.Table<PlayerLevelData>().ToList();
                connection.Close();
            }
        }

        public void SaveData()
        {
            using (var connection = SQLiteManagerService.Instance.Connection("MyDB.db"))
            {
                // Rewrites the table as a whole: every row is deleted and then the current list is
                // inserted.
                connection.DeleteAll<PlayerLevelData>();
                connection.InsertAll(LevelData);
                connection.Close();
            }
        }
    }
}
