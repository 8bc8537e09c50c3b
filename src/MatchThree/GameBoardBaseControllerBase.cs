/*
 * Controller for game board view models: it creates them with a fresh GUID identifier, binds each
 * view model's six commands to handler methods, and keeps each initialized view model in an
 * injected manager until it is disposed. A command raised on the view model reaches its handler,
 * which casts the sender to GameBoardBaseViewModel and calls the matching virtual method; win and
 * lose commands are also republished afterwards. Initialize has to run before commands can reach
 * this controller, because that is where their actions are set.
 */
using System;
using System.Linq;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using System.Collections.Generic;

namespace MatchThree {
    public  class GameBoardBaseControllerBase : uFrame.MVVM.Controller {
    		
    		private IViewModelManager _GameBoardBaseViewModelManager;
    		
    		public GameBoardBaseControllerBase() {
    		}


            /// <summary>
            /// Filled by the IOC container with the manager registered under "GameBoardBase";
            /// Initialize, DisposingViewModel and GameBoardBaseViewModels all dereference it, so it
            /// must be injected before they run.
            /// </summary>
            [uFrame.IOC.Inject("GameBoardBase")]
    		public IViewModelManager GameBoardBaseViewModelManager {
    			get {
                    return _GameBoardBaseViewModelManager;
                }
    			set {
                    _GameBoardBaseViewModelManager = value;
                }
    		}
    		
    		public IEnumerable<GameBoardBaseViewModel> GameBoardBaseViewModels {
    			// OfType is evaluated lazily on each enumeration and skips any managed entry that
    			// is not a GameBoardBaseViewModel.
    			get { return GameBoardBaseViewModelManager.OfType<GameBoardBaseViewModel>(); } 
    		}
    		
    		    
    		public override void Setup() {
    			base.Setup();
    			
    		}
    		
    		    
    		public override void Initialize(ViewModel viewModel) {
    			base.Initialize(viewModel);
    			// The explicit cast throws InvalidCastException if a view model of another type is
    			// passed in.
    			InitializeGameBoardBase((GameBoardBaseViewModel)viewModel);
    		}
    		
    		public virtual GameBoardBaseViewModel CreateGameBoardBase() {
    			// A new GUID string is passed to Create as the identifier, so every call asks for
    			// a distinct id.
    			return (GameBoardBaseViewModel)Create(Guid.NewGuid().ToString());
    		}
    		
    		public override ViewModel CreateEmpty() {
    			return new GameBoardBaseViewModel(EventAggregator);
    		}
    		    
    		public virtual void InitializeGameBoardBase (GameBoardBaseViewModel viewModel) {
    			    // Binding the actions here is what routes each command to its handler; a view
    			    // model that never passes through this method gets no actions from this class.
    			    viewModel.GB_Init.Action = GB_InitHandler;
                    viewModel.GB_Clear.Action = GB_ClearHandler;
                    viewModel.GB_DoHint.Action = GB_DoHintHandler;
                    viewModel.GB_Win.Action = GB_WinHandler;
                    viewModel.GB_Lose.Action = GB_LoseHandler;
                    viewModel.GB_DoUndo.Action = GB_DoUndoHandler;

    			// Added only after all actions are bound; DisposingViewModel removes it again.
    			GameBoardBaseViewModelManager.Add(viewModel);
    		}
    	
    		/// <summary>
    		/// This method gets called when a ViewModel is removed/destoryed
    		/// </summary>
    		/// <param name="viewModel"></param>
    		public override void DisposingViewModel(ViewModel viewModel)
    		{
    			base.DisposingViewModel(viewModel);
    			GameBoardBaseViewModelManager.Remove(viewModel);
    		}
    		
            // User events:

    		public virtual void GB_Clear(GameBoardBaseViewModel viewModel)
    		{
    		}

    		public virtual void GB_DoHint(GameBoardBaseViewModel viewModel)
    		{
    		}

    		public virtual void GB_Win(GameBoardBaseViewModel viewModel)
    		{
    		}

    		public virtual void GB_Lose(GameBoardBaseViewModel viewModel)
    		{
    		}

    		public virtual void GB_DoUndo(GameBoardBaseViewModel viewModel)
    		{
    		}
    		
    		
            public virtual void GB_InitHandler(GB_InitCommand command)
            {
                // The sender is cast with as, so a sender of another type arrives as null; the
                // command's Argument supplies the GameSaveBase.
                GB_Init(command.Sender as GameBoardBaseViewModel, command.Argument);
            }
            public virtual void GB_ClearHandler(GB_ClearCommand command)
            {
                GB_Clear(command.Sender as GameBoardBaseViewModel);
            }
            public virtual void GB_DoHintHandler(GB_DoHintCommand command)
            {
                GB_DoHint(command.Sender as GameBoardBaseViewModel);
            }
            public virtual void GB_WinHandler(GB_WinCommand command)
            {
                GB_Win(command.Sender as GameBoardBaseViewModel);
                // The command is published only after GB_Win returns, so subscribers run after the
                // override's work.
                Publish(command);
            }
            public virtual void GB_LoseHandler(GB_LoseCommand command)
            {
                GB_Lose(command.Sender as GameBoardBaseViewModel);
                // Same order as the win path: GB_Lose first, then the command is published.
                Publish(command);
            }
            public virtual void GB_DoUndoHandler(GB_DoUndoCommand command)
            {
                GB_DoUndo(command.Sender as GameBoardBaseViewModel);
            }

    		public virtual void GB_Init(GameBoardBaseViewModel viewModel, GameSaveBase arg)
    		{
    		}
            

    }
}
