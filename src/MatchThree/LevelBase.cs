/*
 * Abstract level shared by all game modes, with a time limit, award and target score that all
 * default to 0. Subclasses must supply Clone, while rotation, validation and type conversion have
 * pass-through defaults.
 */
using System;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Base class for all levels.
    /// </summary>
    [System.Serializable]
    public abstract class LevelBase
    {
        public int TimeLimit = 0;
        public int Award = 0;
        public int TargetScore = 0;
        public abstract LevelBase Clone();
        public virtual LevelBase CloneAndRotate()
        {
            return Clone();
        }

        public virtual bool Validation()
        {
            return true;
        }

        public virtual LevelBase CloneTo(Type cloneType)
        {
            return null;
        }
    }

}
