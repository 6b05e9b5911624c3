// Stands in for the Unity engine's scene loading (the engine is not rebuilt): the scene named is
// loaded by the host at the end of the frame, as in the engine.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
    }
}
