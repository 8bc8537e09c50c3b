/*
 * Concrete tile view model; its state, serialization and TB_Eat command all come from
 * TriangleBlockTileViewModelBase.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree
{
    public partial class TriangleBlockTileViewModel : TriangleBlockTileViewModelBase
    {
    
        public TriangleBlockTileViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
