// A plain stand-in for the Unity engine: the members that src/ calls and a small engine part for example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 forward => new Vector3(0, 0, 1);
        /// <summary>
        /// Unity returns the zero vector for a near-zero length, while this stub divides by zero
        /// and gives NaN components.
        /// </summary>
        public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
        /// <summary>
        /// Any index other than 0 or 1 gives z here, whereas Unity throws for indices outside 0 to
        /// 2.
        /// </summary>
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class GameObject
    {
        public static List<GameObject> all = new();
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public static GameObject Find(string name) => all.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : Component => gameObject.GetComponentInParent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 forward = Vector3.forward;
        public Transform parent;

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);

        /// <summary>
        /// Unlike Unity, this returns nothing, ignores the rotation, keeps the name without a
        /// (Clone) suffix and copies no components, so the copy holds only a Transform.
        /// </summary>
        public static void Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name);
            copy.transform.position = position;
            Console.WriteLine($"{copy.name} made at {position}");
        }

        /// <summary>
        /// Removal from the world is immediate here, while Unity delays destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            if (GameObject.all.Remove(obj))
            {
                Console.WriteLine($"{obj.name} destroyed");
            }
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// This ignores the viewport x and y, which Unity maps through the camera projection, and
        /// simply moves z units along forward from the camera.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position + transform.forward * position.z;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float size = 1;

        public static IEnumerable<Collider> live => GameObject.all.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled);

        public bool Overlaps(Collider other) => Enumerable.Range(0, 3).All(i => MathF.Abs(transform.position[i] - other.transform.position[i]) < (size + other.size) / 2);
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// A box that contains the origin counts as a hit here, with near clamped to 0, while Unity
        /// does not detect colliders that the ray starts inside.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (var box in Collider.live)
            {
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    var t1 = (box.transform.position[i] - box.size / 2 - origin[i]) / direction[i];
                    var t2 = (box.transform.position[i] + box.size / 2 - origin[i]) / direction[i];
                    near = MathF.Max(near, MathF.Min(t1, t2));
                    far = MathF.Min(far, MathF.Max(t1, t2));
                }
                if (near <= far)
                {
                    hitInfo.collider = box;
                    maxDistance = near;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Console.WriteLine($"{gameObject.name} trigger {name}");
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound {clip.name}");
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Input
    {
        public static HashSet<string> down = new(), up = new();

        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitting;

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting = true;
        }
    }

    public static class Engine
    {
        static decimal time;
        static HashSet<MonoBehaviour> started = new();
        static Dictionary<IEnumerator, decimal> routines = new();
        static List<(Collider, Collider)> overlaps = new();

        /// <summary>
        /// The order differs from Unity, where trigger messages come from the physics step before
        /// Update. Here it is Start, then Update, then due coroutines, then OnTriggerEnter and
        /// OnTriggerExit.
        /// </summary>
        public static void Frame(decimal seconds)
        {
            time += seconds;
            var scripts = GameObject.all.SelectMany(Scripts).ToList();
            scripts.Where(started.Add).ToList().ForEach(s => Send(s, "Start"));
            scripts.ForEach(s => Send(s, "Update"));
            foreach (var routine in routines.Where(r => r.Value <= time).Select(r => r.Key).ToList())
            {
                routines.Remove(routine);
                Run(routine);
            }
            var now = Overlaps();
            now.Except(overlaps).ToList().ForEach(pair => Touch(pair, "OnTriggerEnter"));
            overlaps.Except(now).ToList().ForEach(pair => Touch(pair, "OnTriggerExit"));
            overlaps = Overlaps();
            Input.down.Clear();
            Input.up.Clear();
            if (SceneManager.next != null)
            {
                Load(SceneManager.next);
            }
        }

        public static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines[routine] = time + (decimal)((routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
        }

        static List<(Collider, Collider)> Overlaps()
        {
            var boxes = Collider.live.ToList();
            return boxes.SelectMany((a, i) => boxes.Skip(i + 1).Select(b => (a, b)))
                .Where(p => (p.a.isTrigger || p.b.isTrigger) && (p.a.GetComponent<Rigidbody>() ?? p.b.GetComponent<Rigidbody>()) != null && p.a.Overlaps(p.b))
                .ToList();
        }

        static void Touch((Collider a, Collider b) pair, string message)
        {
            Scripts(pair.a.gameObject).ForEach(s => Send(s, message, pair.b));
            Scripts(pair.b.gameObject).ForEach(s => Send(s, message, pair.a));
        }

        static List<MonoBehaviour> Scripts(GameObject o) => o.components.OfType<MonoBehaviour>().ToList();

        static void Send(MonoBehaviour script, string message, params object[] args) => script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        static void Load(string name)
        {
            SceneManager.next = null;
            if (!SceneManager.scenes.TryGetValue(name, out var build))
            {
                Console.WriteLine($"scene {name} is not in the build");
                return;
            }
            GameObject.all.Clear();
            started.Clear();
            routines.Clear();
            overlaps.Clear();
            build();
            Console.WriteLine($"scene {name} loaded");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            set
            {
                if (value != shown)
                {
                    Console.WriteLine($"{gameObject.name}: {value}");
                }
                shown = value;
            }
        }
    }

    public class Button : Component
    {
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new();
        public static string next;

        public static void LoadScene(string sceneName) => next = sceneName;
    }
}
