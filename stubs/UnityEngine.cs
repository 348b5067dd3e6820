// Stand-in for the Unity engine, not Unity: what the scripts in src/ and the host's setup call,
// and the engine's part of each frame (Engine.Frame). No drawing, no collision response.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Removes the object from the scene at once, and a component passed here is not removed at
        /// all; Unity destroys either kind, after the current Update loop.
        /// </summary>
        public static void Destroy(Object o) => GameObject.scene.Remove(o as GameObject);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new();
        internal List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        internal bool present => activeSelf && scene.Contains(this);

        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake is never called by this stub's engine, while Unity calls it during AddComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Inactive objects are found too, so that the host can read them.
        public static GameObject Find(string name) => scene.Find(g => g.name == name);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name => gameObject.name;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Console.Error.WriteLine(message);

        internal void Call(string method, object value = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && enabled && (gameObject.present || method.EndsWith("Exit2D")))
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public float magnitude => MathF.Sqrt(x * x + y * y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 and shared by Update and FixedUpdate, which Frame runs exactly once; in
        /// Unity deltaTime follows real frame time and FixedUpdate may run zero or several times a
        /// frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public enum KeyCode { E, H, J, LeftArrow, RightArrow, UpArrow, DownArrow, Mouse0 }

    public static class Input
    {
        public static HashSet<KeyCode> held = new();
        internal static HashSet<KeyCode> before = new();
        public static Vector3 mousePosition;

        public static bool anyKey => held.Count > 0;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        public static bool GetMouseButtonUp(int button) => before.Contains(KeyCode.Mouse0 + button) && !held.Contains(KeyCode.Mouse0 + button);

        public static float GetAxisRaw(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow) : Axis(KeyCode.UpArrow, KeyCode.DownArrow);

        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class Animator : Behaviour
    {
        Dictionary<string, float> parameters = new();

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.GetValueOrDefault(name) != 0;
    }

    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag, mass = 1;
        Vector2 force;

        public void AddForce(Vector2 force, ForceMode2D mode) => this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);

        /// <summary>
        /// No gravity is applied here, whereas Unity's Rigidbody2D falls under gravity by default.
        /// </summary>
        internal void Step()
        {
            float dt = Time.deltaTime, k = 1 / (1 + drag * dt);
            velocity = new Vector2((velocity.x + force.x * dt / mass) * k, (velocity.y + force.y * dt / mass) * k);
            transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0);
            force = new Vector2(0, 0);
        }
    }

    // An axis-aligned box centred on its object; z is ignored.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        internal bool Holds(Vector3 p, Vector2 s) => Math.Abs(p.x - transform.position.x) * 2 < size.x + s.x
            && Math.Abs(p.y - transform.position.y) * 2 < size.y + s.y;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    // Orthographic, size 5, on an 800 x 600 screen.
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - 400) / 60, (p.y - 300) / 60, p.z);
    }

    public static class Engine
    {
        internal static List<(MonoBehaviour b, string method, float time)> invokes = new();
        static HashSet<(Collider2D, Collider2D)> contacts = new();

        static List<T> All<T>(List<GameObject> objects) => objects.Where(g => g.present).SelectMany(g => g.components.OfType<T>()).ToList();

        // Runs one frame, in Unity's order, over the objects present when it starts.
        public static void Frame()
        {
            List<GameObject> objects = GameObject.scene.ToList();
            List<MonoBehaviour> behaviours = All<MonoBehaviour>(objects);
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.enabled))
            {
                b.started = true;
                b.Call("Start");
            }
            behaviours.ForEach(b => b.Call("FixedUpdate"));
            All<Rigidbody2D>(objects).ForEach(r => r.Step());
            List<Collider2D> colliders = All<Collider2D>(objects);
            // Contacts are reported between any two colliders, with or without a Rigidbody2D;
            // Unity sends these messages only when at least one of the pair has one.
            HashSet<(Collider2D, Collider2D)> now = colliders.SelectMany((a, i) => colliders.Skip(i + 1)
                .Where(b => a.gameObject != b.gameObject && a.Holds(b.transform.position, b.size)).Select(b => (a, b))).ToHashSet();
            foreach ((Collider2D a, Collider2D b) in now.Union(contacts).ToList())
            {
                string stage = !contacts.Contains((a, b)) ? "Enter2D" : now.Contains((a, b)) ? "Stay2D" : "Exit2D";
                Touch(a, b, stage);
                Touch(b, a, stage);
            }
            contacts = now;
            List<Camera> cameras = Input.GetKeyDown(KeyCode.Mouse0) ? All<Camera>(objects).FindAll(c => c.enabled) : new();
            foreach (Collider2D c in colliders.Where(c => cameras.Any(camera => c.Holds(camera.ScreenToWorldPoint(Input.mousePosition), new Vector2()))))
            {
                c.gameObject.SendMessage("OnMouseDown");
            }
            behaviours.ForEach(b => b.Call("Update"));
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                i.b.Call(i.method);
            }
            Time.time += Time.deltaTime;
            Input.before = new HashSet<KeyCode>(Input.held);
        }

        static void Touch(Collider2D self, Collider2D other, string stage)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            self.gameObject.SendMessage((trigger ? "OnTrigger" : "OnCollision") + stage, trigger ? other : new Collision2D { gameObject = other.gameObject });
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Scenes are not files here: each is built by the host's builder of its name.
        public static Dictionary<string, Action> builders = new();

        public static void LoadScene(string sceneName)
        {
            // The new scene is built at once; Unity's LoadScene completes only in the next frame.
            GameObject.scene.Clear();
            builders[sceneName]();
        }
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public float intensity = 1;
    }
}
