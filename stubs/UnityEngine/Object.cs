// Stand-in for the Unity engine's objects and components (Unity is not rebuilt): only the members
// the game calls, with the engine's own rules for Awake, OnEnable, Destroy and `== null`.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        /// <summary>
        /// The game instantiates prefabs from Resources only.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return ((Prefab)original).Build();
        }

        /// <summary>
        /// Carried out at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.toDestroy.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject o in Engine.objects)
            {
                T component = o.GetComponent<T>();
                if (component != null)
                {
                    found.Add(component);
                }
            }
            return found.ToArray();
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag;

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform), null);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), null);
        }

        /// <summary>
        /// Awake and OnEnable run at once, after setup has filled the serialized fields.
        /// </summary>
        internal Component AddComponent(Type type, Action<Component> setup)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (setup != null)
            {
                setup(component);
            }

            Behaviour behaviour = component as Behaviour;
            if (behaviour != null)
            {
                behaviour.Send("Awake");
                if (behaviour.enabled)
                {
                    behaviour.Send("OnEnable");
                }
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            foreach (Component component in components)
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    if (behaviour.enabled)
                    {
                        behaviour.Send("OnDisable");
                    }
                    behaviour.Send("OnDestroy");
                }
                component.destroyed = true;
            }
            destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        internal bool started;

        /// <summary>
        /// Calls the script's message method of that name, private ones too, if it has one.
        /// </summary>
        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Calls the method by name after that many seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = methodName, due = Time.time + time });
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The camera whose GameObject is tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject tagged = Engine.objects.Find(o => o.tag == "MainCamera");
                return tagged == null ? null : tagged.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// No projection is rebuilt: a screen point is taken as an offset from the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }
    }
}
