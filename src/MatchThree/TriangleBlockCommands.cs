using uFrame.MVVM;
using UnityEngine;

namespace MatchThree
{
    public class TB_SpawnCommand : ViewModelCommand
    {
    }

    public class TB_TestCommand : ViewModelCommand
    {
    }

    public class TB_UndoCommand : ViewModelCommand
    {
    }

    public class TB_WaitToHintCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Carries the cell the dragged piece is over.
    /// </summary>
    public class TB_DragOnCommand : ViewModelCommand
    {
        public Point Argument { get; set; }
    }

    /// <summary>
    /// Carries the cell the piece is placed on.
    /// </summary>
    public class TB_PlaceOnCommand : ViewModelCommand
    {
        public Point Argument { get; set; }
    }

    public class TB_TweenScoreCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Carries the score to show for a placed piece.
    /// </summary>
    public class TB_ShowPlaceScoreCommand : ViewModelCommand
    {
        public int Argument { get; set; }
    }

    public class TB_RotateCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Carries the position the piece moves back to.
    /// </summary>
    public class TB_MoveBackCommand : ViewModelCommand
    {
        public Vector3 Argument { get; set; }
    }

    public class TB_SkillUseCommand : ViewModelCommand
    {
    }

    public class TB_EatCommand : ViewModelCommand
    {
    }
}
