// Stand-in for the Unity player loop, with the small API the host (example and tests) drives it by.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> pendingDestroy = new HashSet<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static bool loading;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static int frameCount;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void MakePrefab(GameObject prefab)
        {
            foreach (var g in Hierarchy(prefab))
            {
                g.isPrefab = true;
            }
        }

        public static void Step()
        {
            frameCount++;
            Time.now += Time.deltaTime;
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (var b in live.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                Send(b, "Start");
            }
            Collide();
            Run(live, "Update");
            // Each frame, OnAudioFilterRead is handed an empty buffer and 2 channels on the game
            // loop, whereas Unity calls it on its audio thread with real sample data.
            Run(live, "OnAudioFilterRead", new float[0], 2);
            foreach (var c in coroutines.ToArray())
            {
                c.done |= !c.owner.gameObject.activeInHierarchy;
                if (!c.done && c.lastFrame < frameCount && Time.now >= c.resumeAt)
                {
                    Advance(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
            Run(live, "LateUpdate");
            DestroyPending();
            if (pendingScene != null)
            {
                Load();
            }
            Input.lastKeys = new HashSet<KeyCode>(Input.keys);
        }

        public static void Quit()
        {
            foreach (var g in objects.Where(g => g.activeInHierarchy).ToArray())
            {
                g.SendMessage("OnApplicationQuit");
            }
        }

        public static void Reset()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            touching.Clear();
            pendingScene = null;
            frameCount = 0;
            Time.now = 0;
            Input.keys.Clear();
            Input.lastKeys.Clear();
        }

        static bool Runs(Behaviour b)
        {
            return b.awake && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Run(List<Behaviour> live, string method, params object[] args)
        {
            foreach (var b in live.Where(b => b.started && Runs(b)))
            {
                Send(b, method, args);
            }
        }

        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            pendingDestroy.UnionWith(objects.Where(g => g.transform.parent == null && !g.keep));
            DestroyPending();
            activeScene = name;
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (var g in objects.Where(g => g.activeInHierarchy).ToArray())
            {
                foreach (var b in g.components.OfType<Behaviour>().Where(b => !b.awake).ToArray())
                {
                    SetLive(b, true);
                }
            }
        }

        static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                var roots = pendingDestroy.ToList();
                pendingDestroy.Clear();
                var doomed = roots.SelectMany(Hierarchy).Distinct().Where(g => !g.destroyed).ToList();
                foreach (var g in doomed.Where(g => g.activeInHierarchy).ToList())
                {
                    g.components.ForEach(c => SetLive(c, false));
                }
                foreach (var b in doomed.SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.awake).ToList())
                {
                    Send(b, "OnDestroy");
                }
                foreach (var g in doomed)
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                    objects.Remove(g);
                }
                roots.ForEach(g => g.transform.parent?.children.Remove(g.transform));
            }
        }

        static void Collide()
        {
            var colliders = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if (!a.Overlaps(b.transform.position, b.size))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        // Only OnCollisionEnter2D is sent, on the first frame of an overlap; Unity
                        // also sends OnCollisionStay2D and OnCollisionExit2D.
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject root)
        {
            return new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Hierarchy(c.gameObject)));
        }

        internal static void SetLive(Component component, bool live)
        {
            if (!(component is Behaviour b))
            {
                return;
            }
            if (live && !b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            if (b.awake && b.enabled)
            {
                Send(b, live ? "OnEnable" : "OnDisable");
            }
        }

        internal static void Send(Component component, string method, params object[] args)
        {
            var key = (component.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var type = key.Item1; m == null && type != typeof(Component); type = type.BaseType)
                {
                    m = type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method);
                }
                methods[key] = m;
            }
            int count = m == null ? -1 : m.GetParameters().Length;
            if (count != 0 && count != args.Length)
            {
                return;
            }
            try
            {
                m.Invoke(component, count == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Advance(Coroutine c)
        {
            c.lastFrame = frameCount;
            try
            {
                c.done = !c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                c.done = true;
            }
            // Only WaitForSeconds delays a coroutine; any other yielded value, even another
            // coroutine, resumes it on the next frame, whereas Unity waits for a yielded coroutine
            // to finish.
            c.resumeAt = !c.done && c.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            foreach (var g in Hierarchy(original))
            {
                var copy = new GameObject(g.name) { layer = g.layer, active = g.active };
                copy.components.Clear();
                map[g] = copy;
                foreach (var c in g.components)
                {
                    var component = c.Copy();
                    if (component is Behaviour b)
                    {
                        b.awake = b.started = false;
                    }
                    map[c] = component;
                    copy.components.Add(component);
                }
                copy.transform = (Transform)map[g.transform];
            }
            foreach (var component in map.Values.OfType<Component>())
            {
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        f.SetValue(component, Remap(f.GetValue(component), map));
                    }
                }
            }
            var root = (GameObject)map[original];
            root.transform.parentTransform = null;
            return root;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string)
            {
                return value;
            }
            if (map.TryGetValue(value, out var mapped))
            {
                return mapped;
            }
            if (value is UnityEventBase)
            {
                // A clone's UnityEvent fields start out empty, so listeners set on the original
                // are lost; Unity's Instantiate copies persistent listeners.
                return Activator.CreateInstance(value.GetType());
            }
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }

        internal static GameObject Wake(GameObject clone)
        {
            foreach (var g in Hierarchy(clone).Where(g => g.activeInHierarchy && !loading).ToList())
            {
                foreach (var c in g.components.ToArray())
                {
                    SetLive(c, true);
                }
            }
            return clone;
        }

        internal static void InitFields(object target)
        {
            foreach (var f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var type = f.FieldType;
                if (f.GetValue(target) != null)
                {
                    continue;
                }
                if (typeof(UnityEventBase).IsAssignableFrom(type) || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    f.SetValue(target, Activator.CreateInstance(type));
                }
                else if (type.IsArray)
                {
                    f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                }
            }
        }
    }
}
