// A plain stand-in for the Unity engine, not Unity itself: the objects, components and messages that the game's
// scripts use, and a player loop that the start program drives a frame at a time. It draws and plays nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None }

    public enum Space { World, Self }

    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public HideFlags hideFlags { get; set; }

        // As in the engine, a destroyed object, or a component that was never added to a GameObject, equals null.
        bool alive => !destroyed && !(this is Component component && component.gameObject is null);

        public static bool operator ==(Object a, Object b) => a is null ? b is null || !b.alive : b is null ? !a.alive : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && !alive;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Keeps the object when a scene loads, outside the active scene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        /// <summary>
        /// Destroy takes effect at once here, with OnDisable and OnDestroy sent and the object
        /// removed immediately, unlike Unity, which defers destruction to the end of the frame.
        /// DestroyImmediate therefore behaves the same as Destroy in this stub.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                PlayerLoop.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        internal bool awake, started;
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awake && gameObject.activeInHierarchy) PlayerLoop.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// This returns void in this stub, unlike Unity, which returns a Coroutine; the routine
        /// still runs to its first yield at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        /// <summary>
        /// Delay and rate are rounded to whole 0.02 s frames in this stub, so 0.5 s becomes 25
        /// frames.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.invokes.Add(new PlayerLoop.Invoke { owner = this, method = methodName, due = Time.frameCount + PlayerLoop.Frames(time), period = PlayerLoop.Frames(repeatRate) });
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Transform transform { get; }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            if (!PlayerLoop.loading && activeInHierarchy && component is Behaviour behaviour) PlayerLoop.Wake(behaviour);
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var family = PlayerLoop.Family(this);
            var before = family.Select(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            if (PlayerLoop.loading) return;
            for (int i = 0; i < family.Count; i++)
            {
                if (family[i].activeInHierarchy == before[i]) continue;
                if (value) PlayerLoop.Activate(family[i]);
                else PlayerLoop.Deactivate(family[i]);
            }
        }

        public void SendMessage(string methodName)
        {
            var receivers = components.OfType<MonoBehaviour>().Where(b => PlayerLoop.Method(b.GetType(), methodName, 0) != null).ToList();
            if (receivers.Count == 0) Console.WriteLine($"SendMessage {methodName} has no receiver!");
            foreach (var receiver in receivers) PlayerLoop.Send(receiver, methodName);
        }

        /// <summary>
        /// Only an exact name matches in this stub, unlike Unity, which also accepts a "/" path.
        /// </summary>
        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position { get; set; }

        /// <summary>
        /// The local position is simply the world position in this stub, with no parent offset,
        /// unlike Unity.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }

        public Vector3 eulerAngles { get; set; }

        public Transform parent { get; set; }

        /// <summary>
        /// The relativeTo argument is ignored, so translation is always along world axes, unlike
        /// Unity's Space.Self.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo) => position += translation;

        /// <summary>
        /// The remainder operator keeps the sign, so angles can come out negative in this stub,
        /// unlike Unity, which reports 0 to 360.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) =>
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);

        public IEnumerator GetEnumerator() => PlayerLoop.objects.Where(o => o.transform.parent == this).Select(o => o.transform).GetEnumerator();
    }

    /// <summary>
    /// Runs the frames: Start, physics, FixedUpdate, Update, due invokes, then due coroutines, 50 frames a second.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Invoke { public MonoBehaviour owner; public string method; public int due, period; }

        class Routine { public MonoBehaviour owner; public IEnumerator body; public int due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading;

        /// <summary>
        /// Physics runs before FixedUpdate here, once per frame, unlike Unity, which calls
        /// FixedUpdate before its physics step.
        /// </summary>
        public static void RunFrame()
        {
            foreach (var b in Behaviours()) if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            Physics();
            foreach (var b in Behaviours()) if (b.started && Live(b)) Send(b, "FixedUpdate");
            foreach (var b in Behaviours()) if (b.started && Live(b)) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.due <= Time.frameCount).ToList())
            {
                if (!invokes.Contains(i)) continue;
                i.due += i.period;
                Send(i.owner, i.method);
            }
            foreach (var r in routines.Where(r => r.due <= Time.frameCount).ToList()) if (routines.Contains(r)) Advance(r);
            Time.frameCount++;
        }

        static void Physics()
        {
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null && !r.isKinematic).ToList())
            {
                body.velocity += Vector3.down * (9.81f * Time.deltaTime);
                body.transform.position += body.velocity * Time.deltaTime;
            }
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // No OnTriggerExit is ever sent, and neither collider needs a Rigidbody,
                    // unlike Unity.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    var d = a.transform.position - b.transform.position;
                    if (Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) >= a.radius + b.radius) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", b);
                        foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", a);
                    }
                }
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(Behaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        public static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

        internal static List<GameObject> Family(GameObject ancestor) => objects.Where(o =>
        {
            for (var t = o.transform; t != null; t = t.parent) if (t.gameObject == ancestor) return true;
            return false;
        }).ToList();

        internal static void Wake(Behaviour b)
        {
            if (!b.awake) { b.awake = true; Send(b, "Awake"); }
            if (b.enabled) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject o)
        {
            foreach (var b in o.components.OfType<Behaviour>().ToList()) Wake(b);
        }

        internal static void Deactivate(GameObject o)
        {
            foreach (var b in o.components.OfType<Behaviour>().ToList()) if (b.awake && b.enabled) Send(b, "OnDisable");
            routines.RemoveAll(r => r.owner.gameObject == o);
        }

        internal static void Remove(GameObject gameObject)
        {
            foreach (var o in Family(gameObject))
            {
                if (o.activeInHierarchy) Deactivate(o);
                foreach (var b in o.components.OfType<Behaviour>().ToList()) if (b.awake) Send(b, "OnDestroy");
                invokes.RemoveAll(i => i.owner.gameObject == o);
                o.components.ForEach(c => c.destroyed = true);
                o.destroyed = true;
                objects.Remove(o);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            try
            {
                if (routine.body.MoveNext())
                {
                    routine.due = Time.frameCount + (routine.body.Current is WaitForSeconds wait ? Frames(wait.seconds) : 1);
                    return;
                }
            }
            catch (Exception e)
            {
                Print(e);
            }
            routines.Remove(routine);
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name), out var method))
            {
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
                methods[(type, name)] = method = type.GetMethods(all).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            }
            return method;
        }

        /// <summary>
        /// Calls a script's method by name, as the engine sends its messages; what it throws is printed, as the
        /// console would show it.
        /// </summary>
        internal static void Send(Component target, string name, params object[] args)
        {
            var method = Method(target.GetType(), name, args.Length);
            try
            {
                method?.Invoke(method.IsStatic ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException);
            }
        }

        static void Print(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}\n{e.StackTrace}");
    }
}
