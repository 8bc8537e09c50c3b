using System;
using UniRx;
using UnityEngine;

namespace MatchThree
{
    [Serializable]
    public class PlayerPrefsBooleanItem
    {
        public string Key;
        public uFrame.MVVM.P<bool> Property;
        public bool Default;

        /// <summary>
        /// The saved value, or defaultValue, is loaded before subscribing; each later change of
        /// Property is saved under key.
        /// </summary>
        public PlayerPrefsBooleanItem(string key, bool defaultValue)
        {
            Key = key;
            Property = new uFrame.MVVM.P<bool>();
            Property.Value = PlayerPrefsX.GetBool(key, defaultValue);
            Property.Subscribe(value =>
            {
                PlayerPrefsX.SetBool(key, value);
            });

        }

    }

    [Serializable]
    public class PlayerPrefsIntegerItem
    {
        public string Key;
        public int Default;
    }

}
