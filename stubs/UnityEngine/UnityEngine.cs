// A plain stand-in for the Unity engine, which can't be had here. It holds only what the game's
// scripts and the example call, under Unity's own names, and does the engine's part plainly:
// frames, coroutines, clicks hitting box colliders and scene loads.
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
        internal bool kept;//kept across scene loads

        public static void DontDestroyOnLoad(Object target) => target.kept = true;
        /// <summary>
        /// Unity destroys at the end of the frame and can remove a single component. This stub
        /// takes a game object out of the list at once and leaves a component passed in where it
        /// is.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.all.Remove(obj as GameObject);
        //the active game objects
        public static T[] FindObjectsOfType<T>() where T : Object => GameObject.all.Where(g => g.activeInHierarchy).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unity runs Awake as soon as an object is activated; in this stub its behaviours wait for
        /// the next Engine.Step or scene load.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        //finds active objects only
        public static GameObject Find(string name) => FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        List<IEnumerator> coroutines = new List<IEnumerator>();

        //runs to the first yield at once
        public void StartCoroutine(IEnumerator routine)
        {
            if (Resume(routine)) coroutines.Add(routine);
        }
        public void StopAllCoroutines() => coroutines.Clear();

        static bool Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return false;
            if (routine.Current is WaitForSeconds wait) wait.until = Time.time + wait.seconds;
            return true;
        }
        internal void RunCoroutines()
        {
            foreach (var routine in coroutines.ToList())
            {
                if (routine.Current is WaitForSeconds wait && Time.time < wait.until) continue;
                if (!Resume(routine)) coroutines.Remove(routine);
            }
        }
        //the message methods are private: find them by name
        internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class StateMachineBehaviour : Object { }

    //not Unity's: the host runs one frame, one fixed step long
    public static class Engine
    {
        //at a scene load, and for objects made active since
        internal static List<MonoBehaviour> Awake()
        {
            var behaviours = GameObject.FindObjectsOfType<GameObject>().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.awoken)) { b.awoken = true; b.Send("Awake"); }
            return behaviours;
        }

        public static void Step()
        {
            var behaviours = Awake();
            foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; b.Send("Start"); }
            if (Time.timeScale > 0)//Unity pauses its fixed steps
            {
                foreach (var b in behaviours) b.Send("FixedUpdate");
                foreach (var body in GameObject.FindObjectsOfType<GameObject>().Select(g => g.GetComponent<Rigidbody2D>()).Where(body => body != null))
                {
                    var p = body.transform.position;
                    body.transform.position = new Vector3(p.x + body.velocity.x * Time.fixedDeltaTime, p.y + body.velocity.y * Time.fixedDeltaTime, p.z);
                }
                Time.time += Time.fixedDeltaTime * Time.timeScale;
            }
            foreach (var b in behaviours) b.Send("Update");
            foreach (var b in behaviours) b.RunCoroutines();
            Input.clicked = false;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public static int StringToHash(string name) => name.GetHashCode();
    }

    //mass 1, no gravity
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    //a plain orthographic camera: a screen point is the same world x and y
    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity returns the first enabled camera tagged MainCamera; this stub takes the first
        /// active object with any camera, whatever its tag.
        /// </summary>
        public static Camera main => GameObject.FindObjectsOfType<GameObject>().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        public Ray ScreenPointToRay(Vector3 pos) => new Ray { origin = pos };
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    public class Physics
    {
        //hits the enabled box collider of an active object whose box holds the ray's x and y
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // Unity reports the nearest hit along the ray's direction; this stub ignores direction
            // and returns the first matching object in creation order.
            foreach (var g in GameObject.FindObjectsOfType<GameObject>())
            {
                var box = g.GetComponent<BoxCollider>();
                var p = g.transform.position;
                if (box != null && box.enabled && Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= box.size.y / 2)
                {
                    hitInfo = new RaycastHit { transform = g.transform, point = ray.origin };
                    return true;
                }
            }
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool clicked;
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        //not Unity's: the host's mouse and axes; a click is down for one step
        public static void Click(Vector3 position) { mousePosition = position; clicked = true; }
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1, time, fixedDeltaTime = 0.02f;
    }

    //waits on game time
    public class WaitForSeconds
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Action onClick;
    }

    public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        //not Unity's: the scene list of the build settings, each scene a builder that the host registers
        public static List<Action> scenes = new List<Action>();
        static Scene active;

        public static Scene GetActiveScene() => active;
        //destroys every object not kept, then builds the scene
        public static void LoadScene(int sceneBuildIndex)
        {
            // Unity completes LoadScene in the next frame; this stub clears and builds the new
            // scene at once, inside the caller's frame.
            GameObject.all.RemoveAll(g => !g.kept);
            active.buildIndex = sceneBuildIndex;
            scenes[sceneBuildIndex]();
            Engine.Awake();
        }
    }
}
