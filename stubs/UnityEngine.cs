// Stand-in for the Unity engine: only the members this project calls, so the score screen runs without Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            return new T { gameObject = this };
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }
    }

    public class ScriptableObject
    {
    }

    // Kept in memory for the run.
    public class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static bool HasKey(string key) => _values.ContainsKey(key);
        public static float GetFloat(string key) => (float)_values[key];
        public static string GetString(string key) => (string)_values[key];
        public static void SetFloat(string key, float value) => _values[key] = value;
        public static void SetString(string key, string value) => _values[key] = value;
        public static void DeleteAll() => _values.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The scene that LoadScene asked for; the host loads it and clears this, as Unity does on the next frame.
        public static string requested;

        public static Scene GetActiveScene() => new Scene { name = "Menu" };
        public static void LoadScene(string sceneName) => requested = sceneName;
    }
}

// Empty in this stand-in: the project uses no type of Unity's UI, only its namespace.
namespace UnityEngine.UI
{
    class Empty
    {
    }
}
