using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Mobile ads test controller; initialization is the base registration only.
    /// </summary>
    public class MyGoogleMobileAdsTestController : MyGoogleMobileAdsTestControllerBase
    {
        public MyGoogleMobileAdsTestController()
        {
        }
        public override void InitializeMyGoogleMobileAdsTest(MyGoogleMobileAdsTestViewModel viewModel)
        {
            base.InitializeMyGoogleMobileAdsTest(viewModel);
        }
    }
}
