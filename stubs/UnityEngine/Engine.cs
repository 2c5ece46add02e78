// Stand-in for the Unity engine, written from the calls of this game's scripts; not Unity itself.
// Engine does the engine's part (scene, frame loop, trigger contacts, Invoke, Destroy, scene loads);
// its public members are the host's driving calls, not Unity's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 50;
        internal static List<GameObject> scene = new List<GameObject>();
        internal static HashSet<Object> kept = new HashSet<Object>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static string sceneToLoad;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static List<(int frame, MonoBehaviour behaviour, string method)> invokes = new List<(int, MonoBehaviour, string)>();
        static List<(int frame, GameObject gameObject)> destroys = new List<(int, GameObject)>();
        static int frame;

        public static string ActiveScene { get; private set; }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void AddAsset(string name, Object asset)
        {
            assets[name] = asset;
        }

        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void Reset()
        {
            scene.Clear();
            kept.Clear();
            started.Clear();
            touching.Clear();
            invokes.Clear();
            destroys.Clear();
            sceneToLoad = null;
            ActiveScene = null;
        }

        public static void Click(GameObject target)
        {
            if (target.GetComponent<Collider2D>() != null)
            {
                Send(target, "OnMouseDown");
            }
        }

        /// <summary>
        /// Each frame runs every behaviour's FixedUpdate exactly once, before contacts and Update,
        /// unlike Unity, where FixedUpdate follows a fixed time step and can run zero or several
        /// times in a frame.
        /// </summary>
        public static void Frame(params KeyCode[] pressed)
        {
            frame++;
            keys = new HashSet<KeyCode>(pressed);
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
            }
            Behaviours().ForEach(b => Call(b, "FixedUpdate"));
            Contacts();
            Behaviours().ForEach(b => Call(b, "Update"));
            foreach (var due in invokes.Where(i => i.frame <= frame).ToList())
            {
                invokes.Remove(due);
                if (scene.Contains(due.behaviour.gameObject))
                {
                    Call(due.behaviour, due.method);
                }
            }
            foreach (var due in destroys.Where(d => d.frame <= frame).ToList())
            {
                destroys.Remove(due);
                scene.Remove(due.gameObject);
            }
            keys.Clear();
            if (sceneToLoad != null)
            {
                scene.RemoveAll(g => !kept.Contains(g));
                ActiveScene = sceneToLoad;
                sceneToLoad = null;
                scenes[ActiveScene]();
            }
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float time)
        {
            invokes.Add((frame + Frames(time), behaviour, method));
        }

        internal static void Destroy(GameObject gameObject, float time)
        {
            destroys.Add((frame + Frames(time), gameObject));
        }

        static int Frames(float time)
        {
            return (int)Math.Round(time * FramesPerSecond);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        // Colliders are unit squares around transform.position; a contact is told once, in the
        // first frame of an overlap.
        static void Contacts()
        {
            List<Collider2D> colliders = scene.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    // Any two overlapping colliders are told, with no Rigidbody2D or trigger
                    // setting needed as in Unity, and no OnTriggerExit2D is ever sent, unlike
                    // Unity.
                    if (Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1)
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Send(a.gameObject, "OnTriggerEnter2D", b);
                            Send(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                }
            }
            touching = now;
        }

        static void Send(GameObject target, string method, params object[] args)
        {
            target.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, method, args));
        }

        static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
