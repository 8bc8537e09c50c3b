namespace MatchThree
{
    
    /// <summary>
    /// View of a skill the player can use on the board.
    /// </summary>
    public class TriangleBlockPuzzleSkillView : uFrame.MVVM.ViewBase
    {
        
        public override System.Type ViewModelType {
            get {
                return typeof(TriangleBlockPuzzleSkillViewModel);
            }
        }
        
        public TriangleBlockPuzzleSkillViewModel TriangleBlockPuzzleSkill {
            get {
                return (TriangleBlockPuzzleSkillViewModel)this.ViewModelObject;
            }
        }
    }
}
