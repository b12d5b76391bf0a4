// Stand-in for the Unity engine's objects and components, not a rebuild: only the members that the
// scripts call, plus what the host's part needs to lay out a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
        public static void DestroyImmediate(Object target) => Host.Destroy((GameObject)target);
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unity calls Awake on an active object's new script inside AddComponent; this stub runs
        /// Awake and Start only at the next Host.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>().ToList();

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in behaviours)
                behaviour.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Host.Log(message);

        public void Invoke(string methodName, float time) => StartCoroutine(After(time, methodName));

        IEnumerator After(float time, string methodName)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
        void StartCoroutine(IEnumerator routine) => Host.Step(this, routine);

        // Calls a method of the script by name, private or public, as the engine's messages do. An
        // exception that the script throws is logged, and the frame goes on.
        internal object Call(string methodName, params object[] args)
        {
            try
            {
                return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Host.Log(e);
                return null;
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
        public Transform parent;

        public void Rotate(float x, float y, float z) =>
            eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public class Collider : Component
    {
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play here returns nothing and isPlaying stays true for good, while Unity's Play returns
        /// whether a clip started and isPlaying turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}
