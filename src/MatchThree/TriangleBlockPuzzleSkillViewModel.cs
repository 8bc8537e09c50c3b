/*
 * Concrete skill view model; all its state, serialization and the TB_SkillUse command come from
 * TriangleBlockPuzzleSkillViewModelBase.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree
{
    public partial class TriangleBlockPuzzleSkillViewModel : TriangleBlockPuzzleSkillViewModelBase
    {
    
        public TriangleBlockPuzzleSkillViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
