using System;
using UnityEngine;

namespace MatchThree
{
    [Serializable]
    public class SaveLevelDataResult
    {
        /// <summary>
        /// True on the first save of a level as well as on an improved result.
        /// </summary>
        public bool IsNewRecord; // is player beat his own record
        public bool FirstTimeSaved;
        public int Record;
        /// <summary>
        /// Never set by PlayerDataManager.AddData.
        /// </summary>
        public int Award;
    }
}
