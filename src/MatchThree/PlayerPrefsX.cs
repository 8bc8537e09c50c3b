/*
 * Stores booleans in PlayerPrefs and binds one to an observable property whose every change is
 * written back under its key.
 */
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

        public PlayerPrefsBooleanItem(string key, bool defaultValue)
        {
            Key = key;
            Property = new uFrame.MVVM.P<bool>();
            // The property starts from the stored value, or from defaultValue if the key is
            // absent.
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

/// <summary>
/// Booleans kept in PlayerPrefs as the ints 1 and 0.
/// </summary>
public static class PlayerPrefsX
{
    public static bool GetBool(string key, bool defaultValue)
    {
        // Any stored int other than 1 reads as false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
