// Stand-in for the engine's platform classes: Debug, Time, Input, Screen, SystemInfo, QualitySettings,
// PlayerPrefs (kept in memory), Application, AsyncOperation and WaitForSeconds. The device figures and
// the keys pressed are the host's to set; there is no browser, so OpenURL logs the address.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.log.Add(message + "");
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class SystemInfo
    {
        public static int systemMemorySize, graphicsMemorySize, graphicsDeviceID;
        public static string graphicsDeviceName, graphicsDeviceVendor, graphicsDeviceVersion;
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;

        public static int GetQualityLevel() => level;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static AsyncOperation LoadLevelAsync(int index)
        {
            SceneManagement.SceneManager.LoadScene(index);
            return Engine.loading;
        }
    }

    /// <summary>
    /// A scene load that the engine carries out at its next frame once allowSceneActivation is true.
    /// </summary>
    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal string scene;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
