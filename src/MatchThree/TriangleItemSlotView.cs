namespace MatchThree
{
    
    /// <summary>
    /// View of a slot that holds a piece waiting to be placed.
    /// </summary>
    public class TriangleItemSlotView : uFrame.MVVM.ViewBase
    {
        
        public override System.Type ViewModelType {
            get {
                return typeof(TriangleItemSlotViewModel);
            }
        }
        
        public TriangleItemSlotViewModel TriangleItemSlot {
            get {
                return (TriangleItemSlotViewModel)this.ViewModelObject;
            }
        }
    }
}
