/*
 * SQLite row for one classic result's moves, time and score, with auto-incremented Id.
 */
using SQLite4Unity3d;

public class PlayerFreeCellClassicData
{
    public PlayerFreeCellClassicData()
    {
    }

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }

    public int nMoves { get; set; }

    public int Time { get; set; }
    public int Scores { get; set; }
}
