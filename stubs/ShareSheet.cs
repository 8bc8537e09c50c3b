// Stand-in for the device share sheet (no device here): a share is printed instead of shown.

namespace DeviceShare
{
    /// <summary>
    /// Prints the caption, the message and the picture's size of each share.
    /// </summary>
    public static class ShareSheet
    {
        public static void Share(string caption, string message, UnityEngine.Texture2D picture)
        {
            string size = picture == null ? "no picture" : picture.width + "x" + picture.height;
            UnityEngine.Debug.Log("Share sheet: caption \"" + caption + "\", message \"" + message + "\", picture " + size);
        }
    }
}
