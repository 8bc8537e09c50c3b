/*
 * Publishes the game root's commands onto the command signals of the view model behind the bound
 * view. Each command has two entry points. The plain or value-taking overload builds a new command
 * object, sets Sender and, where present, Argument, then calls OnNext. The overload that takes a
 * command object only stamps Sender on the caller's object before publishing it. Every call
 * resolves the view model again through GameRootBase, so the component must be attached to a bound
 * view whose view model is a GameRootBaseViewModel.
 */
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;

namespace MatchThree {
    /// <summary>
    /// View component with no state of its own; GameRootBaseBindUIComponent derives from it to add
    /// button bindings.
    /// </summary>
    public class GameRootBaseBindUIComponentBase : ViewComponent {

        /// <summary>
        /// Casts on every access rather than caching, so it always reflects the view's current view
        /// model. An explicit cast throws if the view model has a different type, and a null view
        /// model gives null, which makes the Execute methods throw on member access.
        /// </summary>
        public virtual GameRootBaseViewModel GameRootBase {
            get { return (GameRootBaseViewModel)View.ViewModelObject; }
        }

        /// <summary>
        /// Builds a new replay command per call, so repeated clicks never share one command object.
        /// </summary>
        public virtual void ExecuteGameRoot_Replay()
        {
            var command = this.GameRootBase.GameRoot_Replay;
            var commandArgs = new GameRoot_ReplayCommand();
            // Sender is filled before publishing so that subscribers of the signal receive the
            // issuing view model with the command.
            commandArgs.Sender = this.GameRootBase;

            // Publishing is the last step, after every field of the command is set.
            command.OnNext(commandArgs);
        }

        public virtual void ExecuteGameRoot_Clear()
        {
            var command = this.GameRootBase.GameRoot_Clear;
            var commandArgs = new GameRoot_ClearCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);
        }

        public virtual void ExecuteGameRoot_Hint()
        {
            var command = this.GameRootBase.GameRoot_Hint;
            var commandArgs = new GameRoot_HintCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);
        }

        public virtual void ExecuteGameRoot_Pause()
        {
            var command = this.GameRootBase.GameRoot_Pause;
            var commandArgs = new GameRoot_PauseCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);
        }

        public virtual void ExecuteGameRoot_Resume()
        {
            var command = this.GameRootBase.GameRoot_Resume;
            var commandArgs = new GameRoot_ResumeCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);
        }

        /// <summary>
        /// Same pattern as the other parameterless Execute methods, for the clear-data command.
        /// </summary>
        public virtual void ExecuteGameRoot_ClearData()
        {
            var command = this.GameRootBase.GameRoot_ClearData;
            var commandArgs = new GameRoot_ClearDataCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);
        }

        public virtual void ExecuteGameRoot_PlayNext()
        {
            var command = this.GameRootBase.GameRoot_PlayNext;
            var commandArgs = new GameRoot_PlayNextCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);
        }

        public virtual void ExecuteGameRoot_PlayPrevious()
        {
            var command = this.GameRootBase.GameRoot_PlayPrevious;
            var commandArgs = new GameRoot_PlayPreviousCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);
        }

        public virtual void ExecuteGameRoot_Undo()
        {
            var command = this.GameRootBase.GameRoot_Undo;
            var commandArgs = new GameRoot_UndoCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);
        }

        public virtual void ExecuteGameRoot_Play()
        {
            var command = this.GameRootBase.GameRoot_Play;
            var commandArgs = new GameRoot_PlayCommand();
            commandArgs.Sender = this.GameRootBase;

            command.OnNext(commandArgs);

        }
        /// <summary>
        /// Value-taking variant: the save is stored in Argument before OnNext, so subscribers read
        /// it from the command. A call with a GameRoot_StartCommand picks the overload further down
        /// instead.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameSaveBase arg)
         {
            var command = this.GameRootBase.GameRoot_Start;
            var commandArgs = new GameRoot_StartCommand();
            commandArgs.Sender = this.GameRootBase;
            commandArgs.Argument = arg;

            command.OnNext(commandArgs);

         }

        /// <summary>
        /// Passes the category group through Argument unchanged, including null.
        /// </summary>
        public virtual void ExecuteGR_PlayACateGroup(CategoryGroup arg)
         {
            var command = this.GameRootBase.GR_PlayACateGroup;
            var commandArgs = new GR_PlayACateGroupCommand();
            commandArgs.Sender = this.GameRootBase;
            commandArgs.Argument = arg;

            command.OnNext(commandArgs);

         }

        public virtual void ExecuteGameRoot_GameEnd(GameResult arg)
         {
            var command = this.GameRootBase.GameRoot_GameEnd;
            var commandArgs = new GameRoot_GameEndCommand();
            commandArgs.Sender = this.GameRootBase;
            commandArgs.Argument = arg;

            command.OnNext(commandArgs);

         }

        /// <summary>
        /// The endless-mode integer goes into Argument as given; no range is checked here.
        /// </summary>
        public virtual void ExecuteGameRoot_PlayEndless(int arg)
         {
            var command = this.GameRootBase.GameRoot_PlayEndless;
            var commandArgs = new GameRoot_PlayEndlessCommand();
            commandArgs.Sender = this.GameRootBase;
            commandArgs.Argument = arg;

            command.OnNext(commandArgs);

         }

        /// <summary>
        /// Carries the flag in Argument unchanged; this component attaches no meaning to true or
        /// false.
        /// </summary>
        public virtual void ExecuteGameRoot_ContinueSave(bool arg)
         {
            var command = this.GameRootBase.GameRoot_ContinueSave;
            var commandArgs = new GameRoot_ContinueSaveCommand();
            commandArgs.Sender = this.GameRootBase;
            commandArgs.Argument = arg;

            command.OnNext(commandArgs);

         }

        /// <summary>
        /// The skill view model is passed by reference in Argument, so subscribers see the same
        /// instance.
        /// </summary>
        public virtual void ExecuteGameRoot_UseSkill(SkillBaseViewModel arg)
         {
            var command = this.GameRootBase.GameRoot_UseSkill;
            var commandArgs = new GameRoot_UseSkillCommand();
            commandArgs.Sender = this.GameRootBase;
            commandArgs.Argument = arg;

            command.OnNext(commandArgs);

         }

        /// <summary>
        /// Prebuilt-command variants start here. They modify the caller's object, replacing any
        /// Sender it already had, and keep every other field as set. A null command throws when
        /// Sender is assigned.
        /// </summary>
        public virtual void ExecuteGameRoot_Start(GameRoot_StartCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Start.OnNext(command);
        }

        public virtual void ExecuteGameRoot_Replay(GameRoot_ReplayCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Replay.OnNext(command);
        }

        public virtual void ExecuteGameRoot_Clear(GameRoot_ClearCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Clear.OnNext(command);
        }

        public virtual void ExecuteGameRoot_Hint(GameRoot_HintCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Hint.OnNext(command);
        }

        public virtual void ExecuteGameRoot_Pause(GameRoot_PauseCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Pause.OnNext(command);
        }

        public virtual void ExecuteGameRoot_Resume(GameRoot_ResumeCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Resume.OnNext(command);
        }

        /// <summary>
        /// Unlike the other entry points, this one and its value-taking twin use the GR_ prefix and
        /// publish to GR_PlayACateGroup.
        /// </summary>
        public virtual void ExecuteGR_PlayACateGroup(GR_PlayACateGroupCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GR_PlayACateGroup.OnNext(command);
        }

        public virtual void ExecuteGameRoot_GameEnd(GameRoot_GameEndCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_GameEnd.OnNext(command);
        }

        public virtual void ExecuteGameRoot_ClearData(GameRoot_ClearDataCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_ClearData.OnNext(command);
        }

        public virtual void ExecuteGameRoot_PlayNext(GameRoot_PlayNextCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_PlayNext.OnNext(command);
        }

        public virtual void ExecuteGameRoot_PlayPrevious(GameRoot_PlayPreviousCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_PlayPrevious.OnNext(command);
        }

        public virtual void ExecuteGameRoot_Undo(GameRoot_UndoCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Undo.OnNext(command);
        }

        public virtual void ExecuteGameRoot_PlayEndless(GameRoot_PlayEndlessCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_PlayEndless.OnNext(command);
        }

        public virtual void ExecuteGameRoot_ContinueSave(GameRoot_ContinueSaveCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_ContinueSave.OnNext(command);
        }

        public virtual void ExecuteGameRoot_UseSkill(GameRoot_UseSkillCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_UseSkill.OnNext(command);
        }

        /// <summary>
        /// Ends the prebuilt-command set; like the rest, it publishes on the signal named after its
        /// command type.
        /// </summary>
        public virtual void ExecuteGameRoot_Play(GameRoot_PlayCommand command)
        {
            command.Sender = this.GameRootBase;
            this.GameRootBase.GameRoot_Play.OnNext(command);
        }

    }
}
