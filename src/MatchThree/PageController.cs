/*
 * Concrete page controller whose InitializePage override just calls the base registration.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class PageController : PageControllerBase
    {
        
        public PageController()
        {
        }
        public override void InitializePage(PageViewModel viewModel)
        {
            base.InitializePage(viewModel);
        }
    }
}
