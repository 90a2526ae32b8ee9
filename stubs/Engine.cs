// Stand-in for Unity's player loop: the scene list, resources, input, the frame with its life
// cycle, coroutines, Invoke, tweens, trigger and collision messages, Destroy and scene loading.
// The example drives it; the scripts never call it directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts 1/30 s of game time here, unlike Unity, where deltaTime follows the
        /// real time between frames.
        /// </summary>
        public const float FrameTime = 1f / 30;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> pressed = new HashSet<string>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<Tween> tweens = new List<Tween>();
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static bool building;
        internal static int frame, activeScene;
        internal static string pendingScene;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void AddResource(string name, GameObject original)
        {
            objects.Remove(original);
            resources[name] = original;
        }

        public static void SetAxis(string name, float value) => axes[name] = value;

        public static void Press(string button) => pressed.Add(button);

        public static IEnumerable<GameObject> Roots() => objects.Where(o => o.transform.parent == null);

        public static IEnumerable<Component> Components(GameObject go) => go.components;

        /// <summary>A fresh run: no input, time from 0 at normal speed, full volume.</summary>
        public static void Reset()
        {
            quit = false;
            axes.Clear();
            pressed.Clear();
            Time.timeScale = AudioListener.volume = 1;
            Time.time = 0;
        }

        /// <summary>Loads a scene at once: the old objects go, the new ones are built, then woken.</summary>
        public static void Load(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Console.WriteLine("error: no scene " + name);
                return;
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            tweens.Clear();
            touching.Clear();
            activeScene = index;
            building = true;
            scenes[index].build();
            building = false;
            Roots().ToList().ForEach(AwakeTree);
            Console.WriteLine("scene " + name);
        }

        /// <summary>Runs one frame; input, a button press, runs after Update as the UI would.</summary>
        public static void Frame(Action input = null)
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b.started && b.enabled && b && b.gameObject.activeInHierarchy))
            {
                Call(b, "Update");
            }
            Guard(input);
            pressed.Clear();
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (routines.Contains(r) && r.frame < frame && Time.time >= r.at)
                {
                    Step(r);
                }
            }
            foreach (var invoke in invokes.Where(i => Time.time >= i.at).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner)
                {
                    Call(invoke.owner, invoke.method);
                }
            }
            tweens.ToList().ForEach(t => t.Step());
            Touch();
            foreach (Object o in destroyQueue)
            {
                Remove(o);
            }
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.activeInHierarchy)
            {
                return;
            }
            go.components.ToList().ForEach(Awake);
            go.transform.children.ToList().ForEach(c => AwakeTree(c.gameObject));
        }

        internal static void Awake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more = false;
            Guard(() => more = r.routine.MoveNext());
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.at = r.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        /// <summary>Calls a script's message method, private too, printing what it throws.</summary>
        internal static void Call(Component target, string method, object argument = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                Guard(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument }));
            }
        }

        internal static void Guard(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message);
            }
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                go.transform.parentTransform = null;
                Bury(go);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        static void Bury(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            go.transform.children.ForEach(c => Bury(c.gameObject));
        }

        /// <summary>Sends OnTriggerEnter or OnCollisionEnter to each pair of boxes that began to overlap.</summary>
        static void Touch()
        {
            List<Collider> colliders = Physics.Live().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a)))
                    {
                        continue;
                    }
                    // Unity sends these only when one of the pair has a Rigidbody, and also sends
                    // Stay and Exit messages; this stub sends Enter for any newly overlapping pair
                    // of boxes on different objects and nothing after.
                    bool trigger = a.isTrigger || b.isTrigger;
                    Send(a, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision { collider = b });
                    Send(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision { collider = a });
                }
            }
            touching = now;
        }

        static void Send(Collider to, string message, object other)
        {
            // Only enabled scripts get the message here, whereas Unity sends trigger and collision
            // messages to disabled MonoBehaviours too.
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                Call(b, message, other);
            }
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator routine;
        public int frame;
        public float at;
    }
}
