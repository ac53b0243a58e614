// A stand-in of the Unity engine's scene manager for running these scripts here, not the engine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.pending = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.scene };
    }
}
