// The host's part of the engine stand-in: runs frames over the scene's objects as the engine would,
// takes a player's clicks and keys and the physics' trigger entries, and tells what was drawn.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<string> drawing = new List<string>();
        internal static Vector2? click;

        /// <summary>What the last GUI pass drew: texture names, label texts and buttons as [style name].</summary>
        public static List<string> Drawn { get; private set; } = new List<string>();
        public static IReadOnlyList<GameObject> Objects => GameObject.all;
        public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.saved;

        /// <summary>A click at a screen point, taken by the first button of the next frame that holds it.</summary>
        public static void Click(float x, float y) => click = new Vector2(x, y);

        /// <summary>The key is down for the next frame.</summary>
        public static void Press(KeyCode key) => Input.down = key;

        /// <summary>The physics' part: car's collider enters the trigger.</summary>
        public static void Enter(GameObject trigger, GameObject car)
        {
            if (trigger.activeSelf) trigger.Send("OnTriggerEnter", car.GetComponent<Collider>());
        }

        /// <summary>One frame: Start once before the first Update, then Update, then OnGUI twice (layout and repaint).</summary>
        public static void Frame(float seconds = 0.1f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var behaviour in Running().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Each("Update");
            for (var pass = 0; pass < 2; pass++)
            {
                drawing = new List<string>();
                Each("OnGUI");
                Drawn = drawing;
            }
            click = null;
            Input.down = KeyCode.None;
        }

        /// <summary>Frames of the given length until the seconds have passed.</summary>
        public static void Run(float seconds, float frame = 0.1f)
        {
            for (var passed = 0f; passed < seconds - frame / 2; passed += frame) Frame(frame);
        }

        /// <summary>Loading a level removes every object; the caller then builds the level's scene.</summary>
        public static void Load(int level)
        {
            GameObject.all.Clear();
            Application.loadedLevel = level;
            Application.levelAsked = null;
        }

        /// <summary>A new run of the game: no objects, no saved values, nothing asked for.</summary>
        public static void Reset()
        {
            Load(0);
            PlayerPrefs.saved.Clear();
            Time.timeScale = 1;
            Application.urlOpened = null;
            Application.quit = false;
            Drawn = new List<string>();
        }

        static IEnumerable<MonoBehaviour> Running() =>
            GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled);

        static void Each(string methodName)
        {
            foreach (var behaviour in Running().ToList())
                if (behaviour.gameObject.activeSelf && behaviour.enabled)
                {
                    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
                    Call(behaviour, methodName);
                }
        }

        /// <summary>Calls the named method, public or private, with these arguments; false when there is none.</summary>
        internal static bool Call(object target, string methodName, params object[] args)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null && method.GetParameters().Length == args.Length)
                {
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return true;
                }
            }
            return false;
        }
    }
}
