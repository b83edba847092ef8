// Stand-in for the Unity engine: the host's part, which is not Unity API. It registers the scenes
// by build index and name, steps frames (Start, Update, Invoke, coroutines, Destroy at the end of
// the frame, scene loads), sends OnApplicationPause and mouse presses, and quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
        }

        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static double now;
        static int pendingScene = -1;
        static GameObject pressed;
        static bool pressDown;
        internal static int mouseDownFrame = -1;
        internal static bool pointerOverUI;

        public static IReadOnlyList<GameObject> Roots { get { return roots; } }
        public static Action<string> Output = Console.WriteLine;
        public static string DeviceId = "device-" + Environment.MachineName;
        public static int ActiveScene { get; private set; } = -1;
        public static bool QuitRequested { get; private set; }

        public static void RegisterScene(int buildIndex, string name, Action setup)
        {
            scenes[buildIndex] = new KeyValuePair<string, Action>(name, setup);
        }

        internal static void RequestScene(int buildIndex)
        {
            pendingScene = buildIndex;
        }

        internal static void RequestScene(string name)
        {
            // A name with no registered scene throws InvalidOperationException here; Unity logs an
            // error and returns null.
            pendingScene = scenes.First(s => s.Value.Key == name).Key;
        }

        /// <summary>Unloads the scene that is open and opens the scene of that build index at once.</summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (GameObject root in roots.ToArray())
            {
                if (root.activeSelf)
                {
                    root.Activated(false);
                }
                MarkDestroyed(root);
            }
            roots.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            pendingScene = -1;
            ActiveScene = buildIndex;
            Output("scene: " + scenes[buildIndex].Key);
            scenes[buildIndex].Value();
            RunStarts();
        }

        /// <summary>One frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            now += dt;
            Time.time = (float)now;
            Time.frameCount++;
            if (pressed != null)
            {
                if (pressDown)
                {
                    mouseDownFrame = Time.frameCount;
                }
                // The message goes straight to the target's components with no collider or raycast
                // check, which Unity needs before it sends OnMouseDown.
                SendAll(pressed, pressDown ? "OnMouseDown" : "OnMouseUp");
                pressed = pressDown ? pressed : null;
                pressDown = false;
            }
            RunStarts();
            foreach (MonoBehaviour m in Behaviours())
            {
                if (m.started && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy)
                {
                    Send(m, "Update");
                }
            }
            foreach (Invocation i in invokes.Where(i => i.time <= now).OrderBy(i => i.time).ToArray())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed)
                {
                    Send(i.owner, i.method);
                }
            }
            foreach (Coroutine c in coroutines.Where(c => c.frame < Time.frameCount).ToArray())
            {
                // A yielded WWW blocks the whole frame until the request ends; in Unity the game
                // keeps running, and the coroutine resumes on a later frame.
                if (c.routine.Current is WWW www)
                {
                    www.Wait();
                }
                else if (c.routine.Current is Coroutine inner && !inner.done)
                {
                    continue;
                }
                // Any other yielded value, such as WaitForSeconds, resumes the coroutine on the
                // next Step here; Unity waits for the time given.
                Resume(c);
            }
            foreach (var d in destroys.Where(d => d.Value <= now).ToArray())
            {
                destroys.Remove(d);
                Remove(d.Key);
            }
            if (pendingScene >= 0)
            {
                LoadScene(pendingScene);
            }
        }

        /// <summary>A mouse press on a world object: down in the next frame, up in the frame after.</summary>
        public static void MouseDown(GameObject target, bool overUI)
        {
            pressed = target;
            pressDown = true;
            pointerOverUI = overUI;
        }

        public static void SendPause(bool paused)
        {
            foreach (MonoBehaviour m in Behaviours())
            {
                Send(m, "OnApplicationPause", paused);
            }
        }

        public static void Quit()
        {
            QuitRequested = true;
            PlayerPrefs.Save();
        }

        /// <summary>Every active object's active components, in the order of the tree.</summary>
        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                Collect(root, list);
            }
            return list;
        }

        static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            if (!go.activeSelf)
            {
                return;
            }
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour m && m.enabled)
                {
                    list.Add(m);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, list);
            }
        }

        static void RunStarts()
        {
            List<MonoBehaviour> pending;
            while ((pending = Behaviours().Where(m => !m.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour m in pending)
                {
                    if (!m.started && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy)
                    {
                        m.started = true;
                        Send(m, "Start");
                    }
                }
            }
        }

        static void SendAll(GameObject go, string message)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour m && m.enabled)
                {
                    Send(m, message);
                }
            }
        }

        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = Method(target.GetType(), message);
            if (method != null && method.GetParameters().Length == args.Length)
            {
                try
                {
                    method.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Invocation { owner = owner, method = method, time = now + delay });
        }

        internal static void CancelInvokes(MonoBehaviour owner)
        {
            invokes.RemoveAll(i => i.owner == owner);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine, frame = Time.frameCount };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner).ToArray())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static void Resume(Coroutine c)
        {
            if (c.owner.destroyed || !c.routine.MoveNext())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        /// <summary>At the end of the frame that is past the delay (0: this frame).</summary>
        internal static void DestroyAt(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null))
            {
                destroys.Add(new KeyValuePair<Object, double>(obj, now + delay));
            }
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is Component c)
            {
                if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy)
                {
                    // Only OnDisable is sent; Unity also calls OnDestroy on a destroyed behaviour.
                    Send(b, "OnDisable");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            if (go.activeInHierarchy)
            {
                go.Activated(false);
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            roots.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
