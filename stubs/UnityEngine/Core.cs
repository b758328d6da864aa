// A plain stand-in for the Unity engine, which can't run here: objects, components, the frame and
// scene loading, with the members the scripts call and the few the host needs to play the
// engine's part. No physics, rendering or sound is simulated.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Done at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Host: the new object joins the active scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Host: a new component's Awake runs at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// Calls the method, private ones too, on each MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                (component as MonoBehaviour)?.Call(methodName, value);
            }
        }

        /// <summary>
        /// Host: a live object by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Calls the method by name that many seconds later, unless the object is gone by then.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void Rotate(Vector3 axis, float angle)
        {
            float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float half = angle * (float)Math.PI / 360f;
            float sin = (float)Math.Sin(half) / length;
            rotation = rotation * new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
        }
    }

    /// <summary>
    /// Host: the live objects, the clock and the frame.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double time;

        /// <summary>
        /// One frame, 1/60 s: Start for each behaviour not yet started, Update for each, the Invokes
        /// now due, the Destroys, then a pending scene load; true when a scene was loaded.
        /// </summary>
        public static bool Frame()
        {
            time += 1.0 / 60;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Call("Update");
            }
            foreach (var invoke in invokes.FindAll(i => i.time <= time))
            {
                invokes.Remove(invoke);
                if (objects.Contains(invoke.behaviour.gameObject))
                {
                    invoke.behaviour.Call(invoke.method);
                }
            }
            DestroyNow();
            Input.pressed.Clear();
            return SceneManager.LoadPending();
        }

        internal static void DestroyNow()
        {
            foreach (Object obj in destroyed)
            {
                objects.Remove(obj as GameObject);
            }
            destroyed.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour behaviour && behaviour.enabled)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }

        /// <summary>
        /// Host: an engine as the program finds it when it starts.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            invokes.Clear();
            time = 0;
            SceneManager.Reset();
            Input.Reset();
            Application.quitRequested = false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action create)> scenes = new List<(string, Action)>();
        static Scene active;
        static int pending = -1;

        /// <summary>
        /// Host: the next scene in build order, with the method that creates its objects.
        /// </summary>
        public static void AddScene(string name, Action create)
        {
            scenes.Add((name, create));
        }

        /// <summary>
        /// Done at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(scenes.FindIndex(s => s.name == sceneName));
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Scenes are loaded one at a time, so the first is the active one.
        /// </summary>
        public static Scene GetSceneAt(int index)
        {
            return active;
        }

        /// <summary>
        /// Host: every object not kept by DontDestroyOnLoad goes, then the scene's objects are created;
        /// true when a scene was loaded.
        /// </summary>
        public static bool LoadPending()
        {
            if (pending < 0)
            {
                return false;
            }
            active = new Scene { buildIndex = pending, name = scenes[pending].name };
            pending = -1;
            Engine.objects.RemoveAll(o => !o.kept);
            scenes[active.buildIndex].create();
            Engine.DestroyNow();
            return true;
        }

        internal static void Reset()
        {
            scenes.Clear();
            active = default;
            pending = -1;
        }
    }
}
