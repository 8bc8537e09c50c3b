using System;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Base controller for skills: routes GameRoot_SkillUse to the handler and keeps every
    /// initialized skill view model in the "SkillBase" manager.
    /// </summary>
    public class SkillBaseControllerBase : Controller
    {
        IViewModelManager _SkillBaseViewModelManager;

        [Inject("SkillBase")]
        public IViewModelManager SkillBaseViewModelManager
        {
            get { return _SkillBaseViewModelManager; }
            set { _SkillBaseViewModelManager = value; }
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeSkillBase((SkillBaseViewModel)viewModel);
            
        }
        
        public virtual SkillBaseViewModel CreateSkillBase()
        {
            // Created through the controller, so the new view model is initialized and
            // registered with the manager; a fresh GUID makes each identifier distinct.
            return (SkillBaseViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            return new SkillBaseViewModel(EventAggregator);
        }
        public virtual void InitializeSkillBase(SkillBaseViewModel viewModel)
        {
            viewModel.GameRoot_SkillUse.Action = GameRoot_SkillUseHandler;
            SkillBaseViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            SkillBaseViewModelManager.Remove(viewModel);
        }
        public virtual void GameRoot_SkillUse(SkillBaseViewModel viewModel)
        {
        }
        /// <summary>
        /// The "as" cast passes null when the sender is not a skill view model.
        /// </summary>
        public virtual void GameRoot_SkillUseHandler(GameRoot_SkillUseCommand command)
        {
            GameRoot_SkillUse(command.Sender as SkillBaseViewModel);
        }
    }
}
