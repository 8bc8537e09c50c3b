namespace MatchThree
{
    
    /// <summary>
    /// View of a placeable piece.
    /// </summary>
    public class TriangleBlockItemView : uFrame.MVVM.ViewBase
    {
        
        public override System.Type ViewModelType {
            get {
                return typeof(TriangleBlockItemViewModel);
            }
        }
        
        public TriangleBlockItemViewModel TriangleBlockItem {
            get {
                return (TriangleBlockItemViewModel)this.ViewModelObject;
            }
        }
        #region AutoCommands
        
        public virtual void ExecuteTB_Rotate() {
            TriangleBlockItem.TB_Rotate.OnNext(new TB_RotateCommand() {
                Sender = TriangleBlockItem});
        }
        
        public virtual void ExecuteTB_ShowPlaceScore(int arg) {
            TriangleBlockItem.TB_ShowPlaceScore.OnNext(new TB_ShowPlaceScoreCommand() {
                Sender = TriangleBlockItem, Argument = arg});
        }
        
        public virtual void ExecuteTB_MoveBack(UnityEngine.Vector3 arg) {
            TriangleBlockItem.TB_MoveBack.OnNext(new TB_MoveBackCommand() {
                Sender = TriangleBlockItem, Argument = arg});
        }
        #endregion
    }
}
