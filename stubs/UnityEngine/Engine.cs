// Stand-in for the Unity engine: the frame loop, coroutines, physics steps and scene loading,
// driven by a host program in place of the engine's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
            public bool stopped;
        }

        static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static readonly List<(GameObject obj, double at)> destroyAt = new List<(GameObject obj, double at)>();
        internal static double time;
        static int frame, sceneToLoad = -1;
        public static bool quit;

        /// <summary>Registers a scene: its builder makes the scene's objects, as loading its file would.</summary>
        public static void AddScene(string name, Action build)
        {
            if (!scenes.Any(s => s.name == name)) scenes.Add((name, build));
        }
        /// <summary>An object outside the scene, to be cloned by Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);
        public static void Run(float seconds) => RunUntil(() => false, seconds);
        /// <summary>Runs frames until the condition holds, for at most the given seconds; tells whether it held.</summary>
        public static bool RunUntil(Func<bool> done, float seconds)
        {
            for (int i = 0; i < seconds * 60 && !quit; i++)
            {
                if (done()) return true;
                Step();
            }
            return done();
        }

        public static void Step()
        {
            frame++;
            time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in pending.ToList())
            {
                pending.Remove(behaviour);
                behaviour.joined = true;
                behaviour.Enable();
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs once per frame here, unlike Unity, which runs it on its own
                // fixed timestep, so zero or several times in a frame.
                Broadcast("FixedUpdate");
                Physics();
            }
            Broadcast("Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.frame < frame && !(r.body.Current is WaitForEndOfFrame) && time >= r.until - 1e-6) Resume(r);
            }
            foreach (Routine r in routines.ToList())
            {
                if (r.body.Current is WaitForEndOfFrame) Resume(r);
            }
            foreach (var due in destroyAt.Where(d => d.at <= time).ToList())
            {
                destroyAt.Remove(due);
                Remove(due.obj);
            }
            if (sceneToLoad >= 0) LoadNow();
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!behaviour.live || !behaviour.enabled) continue;
                if (!behaviour.started) { behaviour.started = true; behaviour.Send("Start"); }
                if (behaviour.live) behaviour.Send(message);
            }
        }

        static void Physics()
        {
            foreach (Rigidbody2D body in Find(typeof(Rigidbody2D)).ToList())
            {
                if (body.constraints == RigidbodyConstraints2D.FreezeAll) continue;
                body.transform.rotation = Quaternion.AngleAxis(body.angularVelocity * Time.deltaTime, Vector3.forward) * body.transform.rotation;
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            List<Collider2D> colliders = Find(typeof(Collider2D)).Cast<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Every pair of colliders on active objects is tested as circles. Unity,
                    // unlike this stub, needs a Rigidbody2D on one of the two for a contact and a
                    // trigger collider for OnTriggerEnter2D.
                    if (Vector2.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
                        now.Add((colliders[i], colliders[j]));
                }
            }
            var entered = now.Except(touching).ToList();
            touching = now;
            // The newer object's side hears of the contact first.
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Trigger(b, a);
                Trigger(a, b);
            }
        }
        /// <summary>An object that goes inactive leaves its contacts, so touching it again is a new contact.</summary>
        internal static void LeaveContacts(GameObject obj) => touching.RemoveWhere(pair => pair.Item1.gameObject == obj || pair.Item2.gameObject == obj);
        static void Trigger(Collider2D self, Collider2D other)
        {
            if (!self.gameObject.activeSelf) return;
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                behaviour.Send("OnTriggerEnter2D", other);
        }

        internal static IEnumerable<Component> Find(Type type) =>
            scene.Where(g => g.activeSelf).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();

        internal static void Join(GameObject obj, bool now)
        {
            obj.inScene = true;
            scene.Add(obj);
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>())
            {
                if (now) { behaviour.joined = true; behaviour.Enable(); } else pending.Add(behaviour);
            }
        }

        internal static void Remove(GameObject obj)
        {
            if (obj.destroyed) return;
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Disable();
                if (behaviour.awoken) behaviour.Send("OnDestroy");
            }
            obj.destroyed = true;
            scene.Remove(obj);
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
            foreach (Component component in source.components)
            {
                Component made = component is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(component.GetType()));
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Field values are copied by reference, so a clone shares arrays and lists
                        // with its original. Unity's Instantiate gives a clone its own copies of
                        // serialized arrays and lists.
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField))) field.SetValue(made, field.GetValue(component));
                    }
                }
            }
            if (position != null)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            Join(copy, true);
            return original is GameObject ? copy as T : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }
        static void Resume(Routine routine)
        {
            if (routine.stopped) return;
            if (!routine.body.MoveNext() || routine.stopped)
            {
                routine.stopped = true;
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.until = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }
        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Routine routine in routines.Where(r => r.owner == owner).ToList())
            {
                routine.stopped = true;
                routines.Remove(routine);
            }
        }

        internal static void LoadAtEnd(int index) => sceneToLoad = index;
        static void LoadNow()
        {
            foreach (GameObject obj in scene.ToList()) Remove(obj);
            routines.Clear();
            destroyAt.Clear();
            pending.Clear();
            touching.Clear();
            scenes[sceneToLoad].build();
            sceneToLoad = -1;
        }
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame lasts exactly timeScale/60 seconds here, unlike Unity, where deltaTime is the
        /// measured frame time scaled by timeScale.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// An unregistered name gives index -1 here, which loads nothing and reports nothing,
        /// whereas Unity logs an error.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadAtEnd(Engine.SceneIndex(sceneName));
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadAtEnd(sceneBuildIndex);
    }
}
