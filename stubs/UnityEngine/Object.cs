// Stand-in for the Unity engine (UnityEngine.dll): one scene of game objects, their components and
// the messages Unity sends them by name (Awake, Start, Update, OnDestroy). Only what the game, the
// player and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a game object with its children into the scene; references inside the original
        /// point to their copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            // Only a game object can be copied here; a component argument fails this cast, whereas
            // Unity copies the component's game object and returns the matching component of the
            // copy.
            GameObject copy = ((GameObject)(Object)original).Copy(copies);
            foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
            {
                for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(behaviour) is Object reference && copies.TryGetValue(reference, out Object mapped))
                        {
                            field.SetValue(behaviour, mapped);
                        }
                    }
                }
            }
            copy.name = original.name + "(Clone)";
            copy.Enter();
            return (T)(Object)copy;
        }

        /// <summary>
        /// Takes the object and its children out of the scene at once; each behaviour gets OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity waits until after the current frame's updates before destroying, and it
            // removes a component passed on its own; this stub removes only a game object in the
            // scene, at that moment.
            if (obj is GameObject gameObject && gameObject.inScene)
            {
                gameObject.transform.parent = null;
                gameObject.Leave();
            }
        }

        /// <summary>
        /// There is only one scene, so there is nothing to keep.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield at once; EngineLoop moves it one step each frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                EngineLoop.coroutines.Add((this, routine));
            }
            return new Coroutine();
        }

        internal void Send(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Local position and scale stay as they are, whereas Unity's SetParent keeps the world
        /// position by default and changes the local values to match.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        private bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>
        /// An object made outside the scene is an asset: it gets no messages.
        /// </summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            if (inScene)
            {
                Enter();
            }
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes: unlike Unity, showing an object sends no Awake or OnEnable to
        /// components not yet woken, and hiding it sends no OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            if (inScene && activeInHierarchy)
            {
                (component as MonoBehaviour)?.Send("Awake");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name, false) { active = active };
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components.Where(c => c != transform))
            {
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in children)
            {
                child.gameObject.Copy(copies).transform.SetParent(copy.transform);
            }
            return copy;
        }

        internal void Enter()
        {
            inScene = true;
            scene.Add(this);
            MonoBehaviour[] awake = activeInHierarchy ? components.OfType<MonoBehaviour>().ToArray() : new MonoBehaviour[0];
            foreach (MonoBehaviour behaviour in awake)
            {
                behaviour.Send("Awake");
            }
            foreach (Transform child in children)
            {
                child.gameObject.Enter();
            }
        }

        internal void Leave()
        {
            inScene = false;
            scene.Remove(this);
            foreach (Transform child in children)
            {
                child.gameObject.Leave();
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
            {
                behaviour.Send("OnDestroy");
            }
        }

        private Transform[] children
        {
            get { return transform.children.ToArray(); }
        }
    }
}
