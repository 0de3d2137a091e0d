// Stand-in for the Unity engine (not Unity's code): the UI's Image and Text, and the SceneManager.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    // The scene is loaded at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.loading = sceneName;
        }
    }
}
