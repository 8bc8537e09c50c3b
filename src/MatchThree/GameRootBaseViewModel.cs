/*
 * Game root view model that turns a time count and a limit into a progress fill and remaining
 * seconds, and holds a CompositeDisposable.
 */
namespace MatchThree {
    
    
    public class GameRootBaseViewModel : GameRootBaseViewModelBase {

        public UniRx.CompositeDisposable GameStartDisposables = new UniRx.CompositeDisposable();
        
        public GameRootBaseViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Both methods return 0 unless the limit type is Time with a positive nLimit, which also
        /// avoids dividing by zero. The fill is clamped to 0..1, so overrun time shows empty, and
        /// the seconds are the remaining time rounded to the nearest integer.
        /// </summary>
        public override float ComputeTimeProgressFillAmount()
        {
            if (this.LimitType == LimitType.Time && nLimit>0) {
                return UnityEngine.Mathf.Clamp(1 - TimeCount / nLimit, 0, 1);
            }
            return 0;
        }
        public override int ComputeSeconds()
        {
            if(this.LimitType == LimitType.Time && nLimit > 0)
            {
                return UnityEngine.Mathf.RoundToInt(nLimit - TimeCount);
            }
            return 0;
        }

    }
}
