/*
 * Ties a piece's view to its view model: ViewModelType names the type expected, and
 * TriangleBlockItem returns the bound object cast to it, throwing if another type is bound.
 */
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
    }
}
