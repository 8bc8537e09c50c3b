using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
 
 namespace MatchThree {
    /// <summary>
    /// Controller for skills; each override only defers to the base behavior.
    /// </summary>
    public  class SkillBaseController : SkillBaseControllerBase {

		public SkillBaseController() {
        }
        
        /// <summary>
        /// This method gets called when the ViewModel is created by calling Initialize
        /// </summary>
        /// <param name="viewModel"></param>
		public override void InitializeSkillBase(SkillBaseViewModel viewModel)
		{
		    base.InitializeSkillBase(viewModel);
        }
		
        /// <summary>
        /// Runs when a skill view model raises its skill-use command.
        /// </summary>
        public override void GameRoot_SkillUse(SkillBaseViewModel viewModel)
        {
		    base.GameRoot_SkillUse(viewModel);
        }

    }
}
