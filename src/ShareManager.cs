/*
 * Gives the path of screenshot.png in the app's persistent data folder, building it anew on each
 * read.
 */
using UnityEngine;

namespace DranoVel
{
    public class ShareManager
    {
        public static ShareManager Instance { get; } = new ShareManager();

        public string ScreenshotPath
        {
            get { return System.IO.Path.Combine(Application.persistentDataPath, "screenshot.png"); }
        }
    }
}
