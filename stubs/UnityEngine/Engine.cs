// Stand-in for the Unity engine (UnityEngine.dll): the frame loop that Unity runs, resources with
// the prefabs' wiring, the application's paths, logging, JSON, time and the small value types.
// Only what the game, the player and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop: each behaviour on an object active in the scene gets Start once, then
    /// Update; then every coroutine moves one step.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.unscaledDeltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in GameObject.scene.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
            {
                if (Live(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
                if (Live(behaviour))
                {
                    behaviour.Send("Update");
                }
            }
            foreach (var coroutine in coroutines.ToArray())
            {
                if (!Live(coroutine.owner) || !coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        private static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A GameObject is a prefab asset, carrying the behaviour named after the path's last part
        /// if there is one; a TextAsset is read from Resources/ beside the program, or is null;
        /// anything else is a blank placeholder.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string name = Path.GetFileName(path);
            if (typeof(T) == typeof(GameObject))
            {
                var asset = new GameObject(name, false);
                Type type = typeof(MonoBehaviour).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && t.IsSubclassOf(typeof(MonoBehaviour)));
                if (type != null)
                {
                    Wire(asset.AddComponent(type));
                }
                return (T)(Object)asset;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
                return file == null ? null : (T)(Object)new TextAsset { name = name, text = File.ReadAllText(file) };
            }
            T placeholder = Activator.CreateInstance<T>();
            placeholder.name = name;
            return placeholder;
        }

        /// <summary>
        /// Each serialized field of type GameObject, Transform or a concrete component gets a child
        /// named after the field, carrying that component, wired the same way.
        /// </summary>
        private static Component Wire(Component component)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Type type = field.FieldType;
                bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField));
                if (!serialized || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) && !type.IsAbstract))
                {
                    continue;
                }
                var child = new GameObject(field.Name, false);
                child.transform.SetParent(component.transform);
                object value = type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform : Wire(child.AddComponent(type));
                field.SetValue(component, value);
            }
            return component;
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
        public static readonly string dataPath = AppContext.BaseDirectory.TrimEnd('/');
        public static readonly string streamingAssetsPath = dataPath + "/StreamingAssets";
    }

    public static class Debug
    {
        public static bool isDebugBuild
        {
            get { return true; }
        }

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception.Message);
        }
    }

    /// <summary>
    /// Public fields to and from JSON; malformed text throws.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }
    }

    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class WaitForEndOfFrame
    {
    }

    public class Coroutine
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction listeners;

        public void AddListener(UnityAction call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
}
