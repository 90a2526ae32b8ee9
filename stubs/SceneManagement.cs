// Stand-in for UnityEngine.SceneManagement: loads the scenes that the example registered with
// Engine.AddScene, at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(Engine.scenes[sceneBuildIndex].name);

        public static Scene GetActiveScene() => new Scene { name = Engine.scenes[Engine.activeScene].name, buildIndex = Engine.activeScene };
    }
}
