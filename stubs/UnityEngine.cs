// A plain stand-in for the Unity engine, which can't be had here: what src/ calls, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null reference is false here, whereas Unity also treats a destroyed object as
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => (object)o != null;
        public static void Destroy(GameObject g) => g.destroyed = true;
        public static T FindObjectOfType<T>() => SceneManager.objects.SelectMany(g => g.components.OfType<T>()).FirstOrDefault();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is shallow: components are member-wise cloned, the rotation is ignored and
            // child objects are not copied, whereas Unity clones the whole hierarchy.
            var g = new GameObject(original.name) { layer = original.layer, components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList() };
            g.components.ForEach(c => c.gameObject = g);
            g.transform.position = position;
            return g;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public int layer;
        internal bool started, destroyed;
        internal List<Component> components;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            components = types.Prepend(typeof(Transform)).Select(t => (Component)Activator.CreateInstance(t)).ToList();
            components.ForEach(c => c.gameObject = this);
            SceneManager.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => SceneManager.routines.Add(routine);
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new(1, 1, 1);
        /// <summary>
        /// Setting parent only records a link here, so the child's position does not follow its
        /// parent as it would in Unity.
        /// </summary>
        public Transform parent;
        public Transform Find(string name) => SceneManager.objects.Find(g => g.transform.parent == this && g.name == name)?.transform;
    }

    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Collision2D { public GameObject gameObject; }
    public class Collision { public GameObject gameObject; }
    public class WaitForSeconds { public float seconds; public WaitForSeconds(float s) => seconds = s; }
    public class Animator { }
    public struct AnimatorStateInfo { }
    public struct Quaternion { public static Quaternion identity; }
    public enum KeyCode { Escape }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    }

    /// <summary>
    /// The z argument is dropped here, unlike Unity, which keeps it.
    /// </summary>
    public struct Vector3 { public float x, y; public Vector3(float x, float y, float z) => (this.x, this.y) = (x, y); }

    public class StateMachineBehaviour { public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { } }

    public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

    public static class Mathf
    {
        public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Ceil(float v) => MathF.Ceiling(v);
    }

    public static class Input
    {
        // Host hooks: the axes held and the key pressed this frame.
        public static float horizontal, vertical;
        public static KeyCode? keyDown;
        public static float GetAxisRaw(string axis) => axis == "Horizontal" ? horizontal : vertical;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Time { public static float fixedDeltaTime = 0.02f; }

    public static class Application { public static bool quit; public static void Quit() => quit = true; }
}

namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Host hooks: the scenes' builders by name, and the objects now in the scene.
        public static Dictionary<string, Action> scenes = new();
        public static List<GameObject> objects = new();
        internal static List<IEnumerator> routines = new();
        static List<(GameObject, GameObject)> touching = new();
        static string next;

        public static void LoadScene(string name) => next = name;

        // One fixed step; a scene asked for by LoadScene replaces this one first.
        public static void Frame()
        {
            if (next != null)
            {
                (objects, routines) = (new(), new());
                scenes[next]();
                next = null;
            }
            var all = objects.ToList();
            foreach (var g in all.Where(g => !g.started))
            {
                g.started = true;
                Send(g, "Start");
            }
            all.ForEach(g => Send(g, "FixedUpdate"));
            var bodies = all.Where(g => g.GetComponent<Rigidbody2D>()).ToList();
            // Bodies move by velocity alone here: no gravity acts and overlapping bodies pass
            // through each other, whereas Unity's physics applies gravity and resolves contacts.
            // Overlap is judged from position and scale, not from colliders.
            foreach (var t in bodies.Select(g => g.transform))
            {
                var (p, v) = (t.position, t.GetComponent<Rigidbody2D>().velocity);
                t.position = new(p.x + v.x * Time.fixedDeltaTime, p.y + v.y * Time.fixedDeltaTime, 0);
            }
            var was = touching;
            touching = bodies.SelectMany(a => bodies.Where(b => a != b && Overlap(a.transform, b.transform)).Select(b => (a, b))).ToList();
            foreach (var (a, b) in touching.Except(was))
            {
                Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
            }
            all.ForEach(g => Send(g, "Update"));
            routines.RemoveAll(r => (r.Current is not WaitForSeconds w || (w.seconds -= Time.fixedDeltaTime) <= 0) && !r.MoveNext());
            objects.RemoveAll(g => g.destroyed);
            Input.keyDown = null;
        }

        static bool Overlap(Transform a, Transform b)
        {
            var (p, q, s, z) = (a.position, b.position, a.localScale, b.localScale);
            return 2 * Math.Abs(p.x - q.x) < Math.Abs(s.x) + Math.Abs(z.x) && 2 * Math.Abs(p.y - q.y) < Math.Abs(s.y) + Math.Abs(z.y);
        }

        static void Send(GameObject g, string message, params object[] args)
        {
            foreach (var s in g.components.OfType<MonoBehaviour>())
            {
                s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, args);
            }
        }
    }
}
