/*
 * Concrete category controller whose CategorySelect override only defers to the base hook, which
 * does nothing.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class CategoryController : CategoryControllerBase
    {
        public CategoryController()
        {
        }
        public override void CategorySelect(CategoryViewModel viewModel)
        {
            base.CategorySelect(viewModel);
        }
    }
}
