// Stand-in for the Unity engine's frame loop, time, log, platform and resources (Unity is not
// rebuilt). Engine is the host's side: it runs the frames that Unity would run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Engine
    {
        internal struct Invocation
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();

        /// <summary>
        /// One frame of that many seconds: Start for behaviours not started yet, Update for the
        /// enabled ones in creation order, the Invokes now due, then the destroys.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Input.NextFrame();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            List<Behaviour> behaviours = new List<Behaviour>();
            foreach (GameObject o in objects)
            {
                behaviours.AddRange(o.components.FindAll(c => c is Behaviour).ConvertAll(c => (Behaviour)c));
            }
            foreach (Behaviour behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.enabled && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (Behaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.enabled && !behaviour.destroyed)
                {
                    behaviour.Send("Update");
                }
            }

            foreach (Invocation due in invokes.FindAll(i => i.due <= Time.time))
            {
                invokes.Remove(due);
                due.behaviour.Send(due.method);
            }

            DestroyQueued();
        }

        /// <summary>
        /// Ends the scene: every object is destroyed, and time and input start over.
        /// </summary>
        public static void Clear()
        {
            toDestroy.AddRange(objects);
            DestroyQueued();
            invokes.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.Clear();
        }

        private static void DestroyQueued()
        {
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                o.DestroyNow();
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing: there is no renderer here.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        LinuxPlayer
    }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }

        /// <summary>
        /// The operating system this runs on; the host may set another.
        /// </summary>
        public static RuntimePlatform platform { get; set; } =
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer :
            OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
    }

    /// <summary>
    /// Reads the Resources folder beside the running program: a sprite is any file of that name,
    /// a prefab is a JSON file (see Prefab).
    /// </summary>
    public static class Resources
    {
        private static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path)
        {
            return new Prefab(File.ReadAllText(Path.Combine(Folder, path + ".json")));
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string file = Path.Combine(Folder, path);
            string[] found = Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*");
            return Array.ConvertAll(found, f => (T)(Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) });
        }
    }

    /// <summary>
    /// A prefab in its plainest form: { "name", "components": { "Type": { "field": "child name" } },
    /// "children": [ prefabs ] }. A field names a child whose Transform it is given.
    /// </summary>
    internal sealed class Prefab : Object
    {
        private readonly JsonElement root;

        internal Prefab(string json)
        {
            root = JsonDocument.Parse(json).RootElement;
        }

        internal GameObject Build()
        {
            return Build(root);
        }

        private static GameObject Build(JsonElement element)
        {
            GameObject gameObject = new GameObject(element.GetProperty("name").GetString());
            Dictionary<string, GameObject> children = new Dictionary<string, GameObject>();
            JsonElement list;
            if (element.TryGetProperty("children", out list))
            {
                foreach (JsonElement child in list.EnumerateArray())
                {
                    GameObject built = Build(child);
                    children[built.name] = built;
                }
            }
            if (element.TryGetProperty("components", out list))
            {
                foreach (JsonProperty component in list.EnumerateObject())
                {
                    Type type = FindType(component.Name);
                    gameObject.AddComponent(type, c =>
                    {
                        foreach (JsonProperty field in component.Value.EnumerateObject())
                        {
                            type.GetField(field.Name).SetValue(c, children[field.Value.GetString()].transform);
                        }
                    });
                }
            }
            return gameObject;
        }

        private static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name);
                if (type != null)
                {
                    return type;
                }
            }
            throw new TypeLoadException(name);
        }
    }
}
