using System.IO;
using SQLite4Unity3d;
using uFrame.Kernel;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Kernel service that opens the player's SQLite databases in the persistent data folder.
    /// </summary>
    public class SQLiteManagerService : SystemServiceMonoBehavior
    {
        public static SQLiteManagerService Instance;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// Opens (creating it if missing) the database file dbName and makes sure the record tables
        /// exist. The caller closes the connection.
        /// </summary>
        public SQLiteConnection Connection(string dbName)
        {
            var connection = new SQLiteConnection(Path.Combine(Application.persistentDataPath, dbName));
            connection.CreateTable<PlayerLevelData>();
            connection.CreateTable<PlayerFreeCellClassicData>();
            return connection;
        }
    }
}
