/*
 * Holds store settings and opens store pages from the UI. RateUs opens the app's own listing and
 * MoreGame opens the developer listing. ForAMZ decides between the market scheme and the amzn
 * scheme.
 */
using UnityEngine;

using MatchThree;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine.Events;
public class AppConfigurationManager : MonoBehaviour
{

    public static AppConfigurationManager Instance;
    public bool ForAMZ = false;
    public string PackageName;
    public string IOSAppID;
    public string GooglePlayDeveloperURL = "https://play.google.com/store/apps/developer?id=Example+Games";
    public string IOSDeveloperURL = "https://itunes.apple.com/developer/example-developer/id0000000000";
    // Use this for initialization
    void Start()
    {
        // Instance is set only in Start, so anything reading it before then gets null.
        Instance = this;
    }

    public void RateUs()
    {

        if (!ForAMZ)
        {
            Application.OpenURL("market://details?id=" + PackageName);
        }
        else
        {
            Application.OpenURL("amzn://apps/android?p=" + PackageName);
        }
    }
    public void MoreGame()
    {
        if (!ForAMZ)
        {
            Application.OpenURL(GooglePlayDeveloperURL);
        }
        else
        {
            // This branch has no separate developer link, so it reuses PackageName with showAll=1
            // added.
            Application.OpenURL("amzn://apps/android?p=" + PackageName + "&showAll=1");
        }

    }
    // Update is called once per frame
    void Update()
    {

    }


}
