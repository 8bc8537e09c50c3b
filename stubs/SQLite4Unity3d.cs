// Stand-in for SQLite4Unity3d, the Unity port of sqlite-net under its own namespace. It hands on
// to the sqlite-net-pcl package: the connection below is sqlite-net's own.
// The [PrimaryKey] and [AutoIncrement] attributes used with `using SQLite4Unity3d;` must be
// sqlite-net's exact attribute types. A `global using` alias here would only reach this stubs
// assembly, so src/MatchThree.csproj declares the aliases as <Using ... Alias="..."/> items.

namespace SQLite4Unity3d
{
    /// <summary>
    /// sqlite-net's connection under the SQLite4Unity3d name; every member is inherited.
    /// </summary>
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath) : base(databasePath)
        {
        }
    }
}
