/*
 * Plain data holder that pairs a Key and a TextChangeAction with an int Value and a float
 * Duration.
 */
using System;
using BelsaZa.Unity;
using UnityEngine;

namespace MatchThree
{
    public class TweenValueTextUpdate
    {
        public string Key;
        public TextChangeAction Action;
        public int Value;
        public float Duration;
    }
}
