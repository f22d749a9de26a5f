// Stand-in for Unity's UnityEngine.SceneManagement: scenes switch at the end of the frame (see Engine).
namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new(Engine.scenes[Engine.active].name, Engine.active);

        public static void LoadScene(string sceneName) => Engine.next = Engine.scenes.FindIndex(s => s.name == sceneName);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.loading = new AsyncOperation { scene = sceneBuildIndex };
    }
}
