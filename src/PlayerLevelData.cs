/*
 * SQLite row with one level's stars and moves, found by group, category and level ids.
 */
using SQLite4Unity3d;

public class PlayerLevelData
{
	public PlayerLevelData()
	{
    }

    [AutoIncrement, PrimaryKey]
    public int Id { get; set; }
    public int LevelId { get; set; }
    public int CategoryId { get; set; }
    public int GroupId { get; set; }
    public int nStar { get; set; }
    public int nMoves { get; set; }
}
