using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Social test controller; initialization is the base registration only.
    /// </summary>
    public class MySocialTestController : MySocialTestControllerBase
    {
        public MySocialTestController()
        {
        }
        public override void InitializeMySocialTest(MySocialTestViewModel viewModel)
        {
            base.InitializeMySocialTest(viewModel);
        }
    }
}
