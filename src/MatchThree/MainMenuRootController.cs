using System;
using System.Collections.Generic;

namespace MatchThree
{
    /// <summary>
    /// Screen navigation of the main menu. A screen request makes the requested screen current on
    /// the "MainMenuRoot" view model and pushes the screen it replaces on a back stack; Back pops
    /// that stack into the current screen, and does nothing when the stack is empty.
    /// </summary>
    public class MainMenuRootController : MainMenuRootControllerBase
    {
        private readonly Stack<Type> _backStack = new Stack<Type>();
        
        public override void RequestMainMenuScreenCommandHandler(RequestMainMenuScreenCommand data)
        {
            base.RequestMainMenuScreenCommandHandler(data);
            _backStack.Push(MainMenuRoot.CurrentScreenType);
            MainMenuRoot.CurrentScreenType = data.ScreenType;
        }
        public override void BackScreenCommandHandler(BackScreenCommand data)
        {
            base.BackScreenCommandHandler(data);
            if (_backStack.Count == 0)
            {
                return;
            }
            MainMenuRoot.CurrentScreenType = _backStack.Pop();
        }
    }
}
