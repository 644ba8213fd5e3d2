// Stand-in for the Unity engine: its objects and components, and the frame loop that plays the running scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        // Copies the prefab with its components and their field values into the running scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components) copy.Add(component.Copy());
            return copy;
        }

        /// <summary>
        /// Unlike Unity, which also destroys a component passed in and defers removal to the end of
        /// the frame, this stub removes only a GameObject, and at once; a component passed here
        /// removes nothing.
        /// </summary>
        public static void Destroy(Object obj) { Engine.objects.Remove(obj as GameObject); }
        public static void Destroy(Object obj, float t) { Engine.Run(Later(t, obj)); }

        static IEnumerator Later(float t, Object obj)
        {
            yield return new WaitForSeconds(t);
            Destroy(obj);
        }
    }

    public class GameObject : Object {
        public string name, tag;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

        internal Component Add(Component component)
        {
            // Awake runs here even on an inactive object, whereas Unity waits until the object is
            // active.
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag); }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform {
        public Vector3 position;
        public Quaternion rotation;

        public void Translate(Vector3 translation) { position += translation; }
    }

    public class MonoBehaviour : Component {
        internal bool started;

        // The scripts' own Start, Update, Awake and On...2D methods are private, so they are reached by name.
        internal void Call(string method, params object[] args)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }

        /// <summary>
        /// Routines here keep running until the scene is cleared, even after their owner is
        /// destroyed or deactivated; Unity stops an object's coroutines when it is destroyed or
        /// deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Run(routine); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { StartCoroutine(Repeat(methodName, time, repeatRate)); }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A circle.
    public class Collider2D : Component {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D {
        public GameObject gameObject;
    }

    // The sound device's stand-in.
    public class AudioSource : Component {
        public string clip;

        public void Play() { Console.WriteLine("sound: " + clip); }
    }

    // The engine's player loop: the host plays the running scene frame by frame on game time.
    public static class Engine {
        public const float frame = 1 / 60f;
        public static List<GameObject> objects = new List<GameObject>();
        static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static float time;

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            contacts.Clear();
        }

        static List<T> Active<T>() { return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList(); }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Play(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frame); i++)
            {
                time += Time.deltaTime;
                var behaviours = Active<MonoBehaviour>();
                foreach (var b in behaviours.Where(b => !b.started))
                {
                    b.started = true;
                    b.Call("Start");
                }
                foreach (var b in behaviours) b.Call("Update");
                foreach (var r in routines.Where(r => r.at <= time).ToList())
                {
                    routines.Remove(r);
                    Run(r.routine);
                }
                // Physics steps on game time, so a frozen game has no hits.
                if (Time.deltaTime > 0) Touch();
            }
        }

        // Two circles that begin to overlap call the scripts of both.
        static void Touch()
        {
            var colliders = Active<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders)
            {
                foreach (var b in colliders)
                {
                    float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
                    // Contacts here need no Rigidbody2D, unlike Unity, where a pair of colliders
                    // reports contacts only when one of them has a Rigidbody2D.
                    if (a == b || dx * dx + dy * dy > (a.radius + b.radius) * (a.radius + b.radius)) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (a.isTrigger || b.isTrigger) script.Call("OnTriggerEnter2D", b);
                        else script.Call("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    }
                }
            }
            contacts = now;
        }
    }
}
