using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Shows the game's popups. Popups holds one object per PopupEnum value, at the index of that
    /// value.
    /// </summary>
    public class PopupManager : MonoBehaviour
    {
        public static PopupManager Instance;

        public List<GameObject> Popups;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Nothing happens until the result is subscribed; then, after delay seconds, the popup
        /// animates in through its AnimGroup, or is simply activated when it has none. The
        /// observable sends one Unit once the popup is shown.
        /// </summary>
        public IObservable<Unit> ShowPopup(PopupEnum popup, float delay)
        {
            return Observable.FromCoroutine(() => ShowPopupCoroutine(popup, delay));
        }

        private IEnumerator ShowPopupCoroutine(PopupEnum popup, float delay)
        {
            yield return new WaitForSeconds(delay);
            var popupObject = Popups[(int)popup];
            var animGroup = popupObject.GetComponent<AnimGroup>();
            if (animGroup != null)
            {
                yield return animGroup.AnimIn();
            }
            else
            {
                popupObject.SetActive(true);
            }
        }
    }
}
