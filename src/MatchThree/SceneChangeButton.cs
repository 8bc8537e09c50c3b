/*
 * Turns a click on a UI button into a navigation command chosen by the ToScreen value set on the
 * component. Start finds the Button on the same GameObject and attaches a click listener.
 * RequestScreen maps each SubScreenState either to a BackScreenCommand or to a
 * RequestMainMenuScreenCommand carrying the view model type of the target screen, and publishes
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Serialization;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace MatchThree 
{
    public class SceneChangeButton : uFrameComponent
    {
        public SubScreenState ToScreen;
        Button thisButton;
        protected override IEnumerator Start()
        {
            // Requires a Button on the same GameObject; without one the next line dereferences
            // null.
            thisButton = GetComponent<Button>();
            thisButton.onClick.AddListener(() => {
                // ToScreen is read at click time, so a value changed after Start still applies.
                RequestScreen(ToScreen);
            });
            // Returns the base coroutine so the base start logic still runs.
            return base.Start();
        }

        protected void RequestScreen(SubScreenState state)
        {
            switch (state) {
                case SubScreenState.Back:
                    // Back names no target screen; the command carries no type.
                    Publish(new BackScreenCommand());
                    break;
                case SubScreenState.Home:
                    Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(MenuScreenViewModel) });
                    break;
                case SubScreenState.Category:
                    Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(CategorySelectScreenViewModel) });
                    break;
                case SubScreenState.Level:
                    // The level select screen is only requested when the current level system is
                    // the standard one; any other system sends the player to the main menu
                    // instead.
                    if (LevelManagerService.Instance.CurrentLevelSystem == LevelManagerService.Instance.StandardLevelSystem)
                        Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(LevelSelectScreenViewModel) });
                    else
                        Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(MenuScreenViewModel) });
                    break;
                case SubScreenState.Play:
                    Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(PlayScreenViewModel) });
                    break;
                case SubScreenState.Setting:
                    Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(SettingScreenViewModel) });
                    break;
                case SubScreenState.Instruction:
                    Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(InstructionScreenViewModel) });
                    break;
                case SubScreenState.LeaderBoard:
                    Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(LeaderBoardScreenViewModel) });
                    break;
                // Any other value publishes nothing, so the click has no effect.
                default:
                    break;
            }
        }
  }
}
