// Stand-in for the Unity engine: the objects and components that the scripts use, with only the
// members they call and what the host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Components sit in each GameObject's list, which Engine walks every frame; a component's name
    /// is its own field here, unlike Unity, where it is the GameObject's name.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public string tag => gameObject.tag;

        public AudioSource audio => gameObject.GetComponent<AudioSource>();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Any string is taken as a tag here, unlike Unity, which throws for a tag that is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";

        public readonly Transform transform;

        /// <summary>Creates the object in the live scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public Collider collider => GetComponent<Collider>();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        /// <summary>Calls the method of that name on every component; logs where none has it.</summary>
        public void SendMessage(string methodName)
        {
            var receivers = components.Select(c => (c, method: Engine.Method(c, methodName))).Where(r => r.method != null).ToList();
            Engine.Log("SendMessage " + methodName + " to " + name + (receivers.Count == 0 ? ": no receiver" : ""));
            foreach (var (c, method) in receivers) method.Invoke(c, null);
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A null parent throws here, unlike Unity, which moves the transform to the scene root.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield at once; the frame loop does the rest.</summary>
        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            if (!coroutine.done) Engine.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;

        int frame;

        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
            Next();
        }

        internal bool Due => routine.Current is WaitForSeconds wait ? Time.time >= wait.until
            : routine.Current is Coroutine other ? other.done : Engine.frame > frame;

        internal void Next()
        {
            frame = Engine.frame;
            done = !routine.MoveNext();
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float until;

        public WaitForSeconds(float seconds) => until = Time.time + seconds;
    }

    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Engine.Log("Play " + clip.name + " on " + gameObject.name);
        }
    }

    public class Animator : Behaviour
    {
        public readonly SortedDictionary<string, int> integers = new SortedDictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.GetValueOrDefault(name);
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class GUITexture : Behaviour
    {
        public Color color;
    }

    public class GUIStyle
    {
        public string name;
    }
}
