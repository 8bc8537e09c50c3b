/*
 * Subclass of the generated game board controller where each override only calls the base method,
 * leaving places to add board setup, clearing, hint, win and lose logic.
 */
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
 
 namespace MatchThree {
    public  class GameBoardBaseController : GameBoardBaseControllerBase {

		public GameBoardBaseController() {
        }
        
        /// <summary>
        /// This method gets called when the ViewModel is created by calling Initialize
        /// </summary>
        /// <param name="viewModel"></param>
		public override void InitializeGameBoardBase(GameBoardBaseViewModel viewModel)
		{
		    // Keep this base call: it binds the view model's commands to their handlers and adds
		    // the view model to the manager.
		    base.InitializeGameBoardBase(viewModel);
        }
		
        public override void GB_Clear(GameBoardBaseViewModel viewModel)
        {
		    base.GB_Clear(viewModel);
        }

        public override void GB_DoHint(GameBoardBaseViewModel viewModel)
        {
		    base.GB_DoHint(viewModel);
        }

        public override void GB_Win(GameBoardBaseViewModel viewModel)
        {
		    // GB_WinHandler calls this before it publishes the win command, so anything added here
		    // runs first.
		    base.GB_Win(viewModel);
        }

        public override void GB_Lose(GameBoardBaseViewModel viewModel)
        {
		    base.GB_Lose(viewModel);
        }

    }
}
