using uFrame.MVVM;

namespace MatchThree
{
    public class GameRoot_ReplayCommand : ViewModelCommand
    {
    }

    public class GameRoot_ClearCommand : ViewModelCommand
    {
    }

    public class GameRoot_HintCommand : ViewModelCommand
    {
    }

    public class GameRoot_PauseCommand : ViewModelCommand
    {
    }

    public class GameRoot_ResumeCommand : ViewModelCommand
    {
    }

    public class GameRoot_ClearDataCommand : ViewModelCommand
    {
    }

    public class GameRoot_PlayNextCommand : ViewModelCommand
    {
    }

    public class GameRoot_PlayPreviousCommand : ViewModelCommand
    {
    }

    public class GameRoot_UndoCommand : ViewModelCommand
    {
    }

    public class GameRoot_PlayCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Carries the save to start from.
    /// </summary>
    public class GameRoot_StartCommand : ViewModelCommand
    {
        public GameSaveBase Argument { get; set; }
    }

    /// <summary>
    /// Carries the result of the finished game.
    /// </summary>
    public class GameRoot_GameEndCommand : ViewModelCommand
    {
        public GameResult Argument { get; set; }
    }

    /// <summary>
    /// Carries the int given to ExecuteGameRoot_PlayEndless, unchecked.
    /// </summary>
    public class GameRoot_PlayEndlessCommand : ViewModelCommand
    {
        public int Argument { get; set; }
    }

    /// <summary>
    /// Carries whether to continue the save.
    /// </summary>
    public class GameRoot_ContinueSaveCommand : ViewModelCommand
    {
        public bool Argument { get; set; }
    }

    /// <summary>
    /// Carries the skill to use.
    /// </summary>
    public class GameRoot_UseSkillCommand : ViewModelCommand
    {
        public SkillBaseViewModel Argument { get; set; }
    }

    /// <summary>
    /// Carries the category group to play.
    /// </summary>
    public class GR_PlayACateGroupCommand : ViewModelCommand
    {
        public CategoryGroup Argument { get; set; }
    }

    /// <summary>
    /// Sent by a skill view model when its skill is used.
    /// </summary>
    public class GameRoot_SkillUseCommand : ViewModelCommand
    {
    }
}
