namespace MatchThree
{
    
    /// <summary>
    /// View of a tile on the board or in a piece.
    /// </summary>
    public class TriangleBlockTileView : uFrame.MVVM.ViewBase
    {
        
        public override System.Type ViewModelType {
            get {
                return typeof(TriangleBlockTileViewModel);
            }
        }
        
        public TriangleBlockTileViewModel TriangleBlockTile {
            get {
                return (TriangleBlockTileViewModel)this.ViewModelObject;
            }
        }
    }
}
