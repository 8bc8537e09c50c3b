namespace MatchThree
{
    /// <summary>
    /// Mobile ads test controller; initialization is the base registration only.
    /// </summary>
    public class MyGoogleMobileAdsTestController : MyGoogleMobileAdsTestControllerBase
    {
    }
}
