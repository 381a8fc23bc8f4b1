// Stand-in for Unity's UI and scene manager (Unity is not to be had here): only the members that
// src/ calls. Nothing is drawn: the Play host prints what these hold.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scenes swap when the frame ends.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
