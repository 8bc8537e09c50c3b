/*
 * Exposes a ResetPlayerPrefs flag; its Awake does nothing with it.
 */
using UnityEngine;

namespace MatchThree
{
    public class PlayerPrefsSetup : MonoBehaviour
    {
        public bool ResetPlayerPrefs;

        void Awake()
        {
        }
    }
}
