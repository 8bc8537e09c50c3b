using System;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Asks for endless play over the given group.
    /// </summary>
    public class PlayExternalCategoryCommnad
    {
        public CategoryGroup CategoryGroup { get; set; }
    }

    /// <summary>
    /// Asks the main menu to go back to the previous screen.
    /// </summary>
    public class BackScreenCommand
    {
    }

    /// <summary>
    /// Asks the main menu to show the screen of the given view model type.
    /// </summary>
    public class RequestMainMenuScreenCommand
    {
        public Type ScreenType { get; set; }
    }

    /// <summary>
    /// A line for the on-screen debug log.
    /// </summary>
    public class ScreenDebugLog
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Asks for a share of a caption, a message and a picture.
    /// </summary>
    public class UltilitiesShareRequest
    {
        public string Caption { get; set; }
        public string Message { get; set; }
        public Texture2D Texture { get; set; }
    }
}
