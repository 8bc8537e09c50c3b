/*
 * Connects the game-root screen's Unity UI buttons, hint label and win-screen objects to the
 * game-root view model when the view binds. Pause and resume buttons write GameRootBase.State
 * directly. Next buttons call the view's level manager service. Clear, hint and replay buttons
 * publish the matching view-model commands. Two property bindings then keep the win-screen buttons
 * and the hint controls in step with the next level and the hint count.
 */
using UniRx;
using System;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree {
    public class GameRootBaseBindUIComponent : GameRootBaseBindUIComponentBase {
        public List<Button> PauseButtons;
        public List<Button> ResumeButtons;
        public List<Button> ClearButtons;
        public List<Button> HintButtons;
        public List<Button> ReplayButtons;
        public List<Button> NextButtons;
        public Text Play_TxtHint;
        public GameObject Win_CategoryButton;
        public GameObject Win_NextButton;

        

        /// <summary>
        /// base.Bind runs first because the view must be bound before GameRootBase can reach its
        /// view model. If view is not a GameRootViewBase, gameRootView is null, and the next-button
        /// handler and the next-level binding fail when they run.
        /// </summary>
        public override void Bind(uFrame.MVVM.ViewBase view) {
            base.Bind(view);

            var gameRootView = view as GameRootViewBase;     

            BindButtonsToHandler(view, PauseButtons, () =>
            {
                GameRootBase.State =GameState.Pause;
            });

            BindButtonsToHandler(view, ResumeButtons, () =>
            {
                GameRootBase.State = GameState.Play;
            });

            BindButtonsToHandler(view, NextButtons, () =>
            {
                gameRootView.LevelManagerService.PlayLevel(LevelDirection.Next) ;
            });

            BindButtonsToCommand(view, ClearButtons, this.GameRootBase.GameRoot_Clear);
            BindButtonsToCommand(view, HintButtons, this.GameRootBase.GameRoot_Hint);
            BindButtonsToCommand(view, ReplayButtons, this.GameRootBase.GameRoot_Replay);
            // A non-null next level shows the win-screen next button and hides the category
            // button, and a null next level does the reverse. Each object is null-checked, so
            // either may be left unassigned.
            view.BindProperty(gameRootView.LevelManagerService.StandardLevelSystem.NextLevelProperty, (uFrameLevel next) =>
            {
                if (Win_NextButton != null)
                {
                    Win_NextButton.gameObject.SetActive(next != null);
                }
                if (Win_CategoryButton != null)
                {
                    Win_CategoryButton.gameObject.SetActive(next == null);
                }
            },true);


            // With a hint count of 0 every hint button is disabled, while a count of 3 enables
            // them and sets the label to "3"; null list entries are skipped.
            view.BindProperty(GameRootBase.HintCountProperty, (int hintCount) =>
            {
                foreach (Button button in HintButtons)
                {
                    if(button!=null)
                    button.interactable = hintCount>0;
                }
                if (Play_TxtHint != null)
                {
                    Play_TxtHint.text = string.Format("{0}",hintCount);
                    
                        
                }
            },true);

        }

        /// <summary>
        /// Binds every button in the list to the same command signal, in list order; a null list
        /// throws at the foreach.
        /// </summary>
        public static  void BindButtonsToCommand<TSignalType>(ViewBase viewBase, List<Button> buttons, Signal<TSignalType> command) where TSignalType : ViewModelCommand, new()
        {
            foreach (var item in buttons)
            {
                viewBase.BindButtonToCommand(item, command);
            }
        }

        public void BindButtonsToHandler(ViewBase viewBase, List<Button> buttons, Action handler)
        {
            foreach (var button in buttons)
            {
                // The click value is ignored, and each subscription is disposed with the view, so
                // handlers end with the view's binding.
                button.AsClickObservable().Subscribe(_ => handler()).DisposeWith(viewBase);
            }

        }


    }
}
