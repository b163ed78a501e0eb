// Stand-in for Unity's scene manager: a load is carried out at the engine's next frame, which ends the
// objects of the scene before it and has the host build the new one (Engine.scenes, Engine.sceneLoaded).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.loading = new AsyncOperation { scene = sceneName };

        public static void LoadScene(int sceneBuildIndex) => LoadScene(Engine.scenes[sceneBuildIndex]);

        public static Scene GetActiveScene() => new Scene { name = Engine.scene, buildIndex = Array.IndexOf(Engine.scenes, Engine.scene) };
    }
}
