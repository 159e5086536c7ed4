// A plain stand-in for the game engine's objects and components (UnityEngine), not the engine:
// no rendering, physics or navigation of its own.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Only sets gameObject. Unity calls Awake and OnEnable when a script is added to an
            // active object, but this stub calls neither; Host.Frame calls Start later.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method on every component; an inactive object gets nothing.</summary>
        public void SendMessage(string methodName)
        {
            if (activeSelf && !Send(methodName))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Send(string methodName, params object[] args)
        {
            var received = false;
            foreach (var component in GetComponents<Component>())
                received |= Host.Call(component, methodName, args);
            return received;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Collider : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Plays without a clip here. In Unity a source with no clip does not play, and isPlaying
        /// stays false.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Keeps the destination it is given; nothing moves.</summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public void SetDestination(Vector3 target) => destination = target;
    }

    /// <summary>A blank placeholder: a name and a size, no pixels.</summary>
    public class Texture
    {
        public string name;
        public int width;
        public int height;
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class GUIStyle
    {
        public string name;
    }
}
