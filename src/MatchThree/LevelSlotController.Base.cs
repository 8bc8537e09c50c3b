/*
 * Controller for level slot view models. It creates them under GUID identifiers and supplies the
 * concrete LevelSlotViewModel through CreateEmpty. It keeps the injected "LevelSlot" manager in
 * step with their initialization and disposal. Each slot's two commands go to overridable hooks:
 * UpdateLevelSlotView is handled only here, while LevelSelect is also republished on the event
 * aggregator after its hook runs, so other listeners learn of the selection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

namespace MatchThree
{
    public class LevelSlotControllerBase : Controller
    {
        IViewModelManager _LevelSlotViewModelManager;
        LevelSelectRootViewModel _LevelSelectRoot;
        
        public LevelSlotControllerBase()
        {
        }
        [Inject("LevelSlot")]
        public IViewModelManager LevelSlotViewModelManager
        {
            get { return _LevelSlotViewModelManager; }
            set { _LevelSlotViewModelManager = value; }
        }
        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get { return _LevelSelectRoot; }
            set { _LevelSelectRoot = value; }
        }
        public IEnumerable<LevelSlotViewModel> LevelSlotViewModels
        {
            get
            {
                // Lazy filter over the manager's current contents.
                return LevelSlotViewModelManager.OfType<LevelSlotViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
            
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for a view model that is not a LevelSlotViewModel.
            InitializeLevelSlot((LevelSlotViewModel)viewModel);
            
        }
        
        public virtual LevelSlotViewModel CreateLevelSlot()
        {
            return (LevelSlotViewModel)Create(Guid.NewGuid().ToString());
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LevelSlotViewModel(EventAggregator);
        }
        public virtual void InitializeLevelSlot(LevelSlotViewModel viewModel)
        {
            // Both command actions are set before the slot is registered, so every managed slot
            // routes to this controller's handlers.
            viewModel.UpdateLevelSlotView.Action = UpdateLevelSlotViewHandler;
            viewModel.LevelSelect.Action = LevelSelectHandler;
            LevelSlotViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            LevelSlotViewModelManager.Remove(viewModel);
        }
        public virtual void UpdateLevelSlotView(LevelSlotViewModel viewModel)
        {
        }
        public virtual void LevelSelect(LevelSlotViewModel viewModel)
        {
        }
        public virtual void UpdateLevelSlotViewHandler(UpdateLevelSlotViewCommand command)
        {
            // A Sender of another type reaches the hook as null.
            UpdateLevelSlotView(command.Sender as LevelSlotViewModel);
        }
        public virtual void LevelSelectHandler(LevelSelectCommand command)
        {
            LevelSelect(command.Sender as LevelSlotViewModel);
            // Publishing after LevelSelect lets the override update state before subscribers
            // react.
            Publish(command);
        }
    }
}
