using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Carries the save the board starts from; it may be null.
    /// </summary>
    public class GB_InitCommand : ViewModelCommand
    {
        public GameSaveBase Argument { get; set; }
    }

    public class GB_ClearCommand : ViewModelCommand
    {
    }

    public class GB_DoHintCommand : ViewModelCommand
    {
    }

    public class GB_WinCommand : ViewModelCommand
    {
    }

    public class GB_LoseCommand : ViewModelCommand
    {
    }

    public class GB_DoUndoCommand : ViewModelCommand
    {
    }
}
