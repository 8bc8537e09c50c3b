/*
 * Concrete category group controller whose InitializeCategoryGroup override just calls the base,
 * which registers the view model with the manager.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class CategoryGroupController : CategoryGroupControllerBase
    {
        public CategoryGroupController()
        {
        }
        public override void InitializeCategoryGroup(CategoryGroupViewModel viewModel)
        {
            base.InitializeCategoryGroup(viewModel);
        }
    }
}
