/*
 * Holds classic-mode win and loss counts, best time in seconds and best score, loaded from
 * PlayerPrefs when constructed and written back only by Save.
 */
using System;
using UnityEngine;

namespace MatchThree
{
    [Serializable]
    public class ClassicStats
    {
        public ClassicStats()
        {
            GameWin = PlayerPrefs.GetInt("GameWin");
            GameLose = PlayerPrefs.GetInt("GameLose");

            BestTime = PlayerPrefs.GetInt("BestTime");
            BestScores = PlayerPrefs.GetInt("BestScores");
        }

        public int GameWin;
        public int GameLose;

        public int BestTime; // Count by second
        public int BestScores;

        public int TotalGame => GameWin + GameLose;

        /// <summary>
        /// Floored percentage: 2 wins and 1 loss give 66.67, floored to 66; with zero games it
        /// returns 0 instead of dividing by zero.
        /// </summary>
        public int WinRate => TotalGame != 0 ? Mathf.FloorToInt(GameWin * 100f / TotalGame) : 0;

        public void Save()
        {
            PlayerPrefs.SetInt("GameWin", GameWin);
            PlayerPrefs.SetInt("GameLose", GameLose);

            PlayerPrefs.SetInt("BestTime", BestTime);
            PlayerPrefs.SetInt("BestScores", BestScores);
        }
    }
}
