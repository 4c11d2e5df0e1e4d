// A plain stand-in for the Unity engine: only the members that src/ calls, and the host's frame loop.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion { public static Quaternion identity; }
    public enum ForceMode { Impulse }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public record WaitForSeconds(float seconds);
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

    public static class Input
    {
        public static Dictionary<string, float> Values = new(), Last = new();
        public static float GetAxis(string name) => Values.GetValueOrDefault(name);
        public static bool GetButton(string name) => GetAxis(name) != 0;
        public static bool GetButtonDown(string name) => GetButton(name) && Last.GetValueOrDefault(name) == 0;
        public static bool GetButtonUp(string name) => !GetButton(name) && Last.GetValueOrDefault(name) != 0;
    }

    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag, transform = { position = position } };
            foreach (var c in original.components) ((Component)c.MemberwiseClone()).AddTo(copy);
            SceneManager.Objects.Add(copy);
            return copy;
        }

        /// <summary>
        /// Destroy removes the object from the scene list at once, so later lookups in the same
        /// frame no longer see it; Unity delays the actual destruction until after the current
        /// update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => SceneManager.Objects.Remove(obj);
    }

    public class GameObject(string name) : Object
    {
        public string name = name, tag;
        public Transform transform = new();
        public List<Component> components = new();
        public T AddComponent<T>() where T : Component, new() => (T)new T().AddTo(this);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
        public static GameObject Find(string name) => SceneManager.Objects.Find(o => o.name == name);
    }

    public class Transform { public Vector3 position; }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component AddTo(GameObject o) { gameObject = o; o.components.Add(this); return this; }
    }

    public class Collider : Component { public bool isTrigger; }
    public class Rigidbody : Component { public Vector3 velocity; public void AddForce(Vector3 force, ForceMode mode) => velocity += force; }

    public class ParticleSystem : Component { public bool isPlaying; public void Play() => isPlaying = true; public void Stop() => isPlaying = false; }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => SceneManager.Resume(this, routine);
        /// <summary>
        /// Only non-public instance methods are looked up, so a public Start or Update is never
        /// called here, while Unity calls these messages whatever their access.
        /// </summary>
        internal void Send(string message, params object[] args) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    // The host's frame loop, a frame every 0.02 s of game time. Colliders are unit cubes; no gravity.
    public static class SceneManager
    {
        public static List<GameObject> Objects = new();
        public static Dictionary<int, Action> Builders = new();
        static List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new();
        static HashSet<MonoBehaviour> started = new();
        static HashSet<(Collider, Collider)> contacts = new();
        static int frame;
        static int? next;

        public static void LoadScene(int index) => next = index;

        public static void Load(int index)
        {
            next = null;
            Objects.Clear(); started.Clear(); contacts.Clear();
            Builders[index]();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, frame + (int)MathF.Round(((WaitForSeconds)routine.Current).seconds * 50)));
        }

        public static void RunFrame()
        {
            var behaviours = All<MonoBehaviour>().ToList();
            foreach (var b in behaviours) if (started.Add(b)) b.Send("Start");
            foreach (var b in behaviours) b.Send("FixedUpdate");
            foreach (var body in All<Rigidbody>()) body.transform.position += body.velocity * 0.02f;
            var overlaps = (from c in All<Collider>() where c.GetComponent<Rigidbody>() != null
                            from t in All<Collider>() where t.isTrigger && Overlap(c.transform.position, t.transform.position)
                            select (c, t)).ToHashSet();
            // Only OnTriggerExit is sent, and only to the trigger object's behaviours; Unity also
            // sends OnTriggerEnter and OnTriggerStay and delivers them to both objects.
            foreach (var (c, t) in contacts.Except(overlaps))
                foreach (var b in t.gameObject.components.OfType<MonoBehaviour>()) b.Send("OnTriggerExit", c);
            contacts = overlaps;
            foreach (var b in behaviours) b.Send("Update");
            foreach (var r in routines.ToList())
                if (r.frame <= frame && routines.Remove(r) && Objects.Contains(r.owner.gameObject)) Resume(r.owner, r.routine);
            frame++;
            Input.Last = new(Input.Values);
            if (next is int index) Load(index);
        }

        static IEnumerable<T> All<T>() => Objects.SelectMany(o => o.components.OfType<T>());
        static bool Overlap(Vector3 a, Vector3 b) => Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && Math.Abs(a.z - b.z) < 1;
    }
}
