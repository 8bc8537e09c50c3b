/*
 * Adds nothing to TriangleItemSlotViewModelBase beyond a constructor that forwards the event
 * aggregator; the slot's state lives in the base.
 */
namespace MatchThree
{
    
    
    /// <summary>
    /// 这是一个块消除小游戏的格子
    /// </summary>
    public class TriangleItemSlotViewModel : TriangleItemSlotViewModelBase
    {
        
        public TriangleItemSlotViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
