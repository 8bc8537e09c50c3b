/*
 * Concrete level slot controller whose LevelSelect override only calls the empty base hook.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class LevelSlotController : LevelSlotControllerBase
    {
        
        public LevelSlotController()
        {
        }
        public override void LevelSelect(LevelSlotViewModel viewModel)
        {
            base.LevelSelect(viewModel);
        }
    }
}
