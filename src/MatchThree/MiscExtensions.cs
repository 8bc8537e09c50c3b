/*
 * Coroutine that shows a GAui object, plays its move-in and then its move-out animation, polling
 * IsAnimating every 0.05 seconds until each finishes, then hides it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    public static class MiscExtensions
    {
        public static IEnumerator IEDoAnim(this GAui gAui)
        {
            gAui.gameObject.SetActive(true);
            gAui.Reset();
            gAui.MoveIn();
            while (gAui.IsAnimating())
            {
                yield return new WaitForSeconds(.05f);
            }
            gAui.MoveOut();
            while (gAui.IsAnimating())
            {
                yield return new WaitForSeconds(.05f);
            }
            gAui.gameObject.SetActive(false);
            yield return null;
        }


    }
}
