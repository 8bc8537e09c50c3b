/*
 * Data types for a saved game and for game outcomes. GameSaveBase pairs a storage key with a level
 * and a stats record, and leaves loading, saving and deleting to subclasses. GameEndEventBase and
 * GameResultBase are plain property holders, extended without additions by GameEndEvent and
 * GameResult.
 */
using System;

namespace MatchThree
{
    /// <summary>
    /// Serializable lets the standard serializers write these public fields as a single record.
    /// </summary>
    [Serializable]
    public abstract class GameSaveStatsBase
    {
        public int GroupId;
        public int CategoryId;
        public int LevelId;
        public int MoveCount;
        public int nCoin;
        public int nHint;
        public int Score;
        public float Time;
    }

    public abstract class GameSaveBase
    {
        /// <summary>
        /// Set once by the protected constructor, which each concrete save must call with its key.
        /// </summary>
        public string PlayerPrefKey;

        public LevelBase Level;
        public GameSaveStatsBase BaseStats;

        protected GameSaveBase(string playerPrefKey)
        {
            PlayerPrefKey = playerPrefKey;
        }

        public virtual bool Exist
        {
            // A save counts as existing only when BaseStats is non-null; a Level set on its own
            // does not make Exist true.
            get { return BaseStats != null; }
        }

        public abstract void Load();
        /// <summary>
        /// includeLevel defaults to false; what the flag changes is left to each subclass.
        /// </summary>
        public abstract void Save(bool includeLevel = false);
        public abstract void Delete();
    }

	public class GameEndEventBase {
		private bool _Win;
		public GameEndEventBase() {
		}
		public bool Win { 
			get {
                return _Win;
            }
			set {
                _Win = value;
            }
		}
	}
	
	public class GameResultBase {
		private bool _Win;
		private int _StarAcquired;
		private int _Score;
		private int _Best;
		private bool _IsNewRecord;
		private bool _Award;
		public GameResultBase() {
		}
		public bool Win { 
			get {
                return _Win;
            }
			set {
                _Win = value;
            }
		}
		public int StarAcquired { 
			get {
                return _StarAcquired;
            }
			set {
                _StarAcquired = value;
            }
		}
		public int Score { 
			get {
                return _Score;
            }
			set {
                _Score = value;
            }
		}
		public int Best { 
			get {
                return _Best;
            }
			set {
                _Best = value;
            }
		}
		public bool IsNewRecord { 
			get {
                return _IsNewRecord;
            }
			set {
                _IsNewRecord = value;
            }
		}
		public bool Award { 
			get {
                return _Award;
            }
			set {
                _Award = value;
            }
		}
	}		
	
	public class GameEndEvent : GameEndEventBase{	
		public GameEndEvent() {
		}
	}
	public class GameResult : GameResultBase{	
		public GameResult() {
		}
	}
}
