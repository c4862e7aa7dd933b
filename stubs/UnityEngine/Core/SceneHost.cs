// Stand-in for the Unity engine: the player loop. It keeps the loaded scene, sends the messages
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnCollisionEnter)
// and runs the frames. The host (the example and the tests) loads, runs and ends the scene here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class SceneHost
    {
        const int Awake = 0, OnEnable = 1, Start = 2, FixedUpdate = 3, Update = 4, LateUpdate = 5, OnDisable = 6, OnDestroy = 7, OnCollisionEnter = 8;
        static readonly string[] messageNames = { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnDisable", "OnDestroy", "OnCollisionEnter" };
        static readonly Dictionary<Type, MethodInfo[]> messages = new Dictionary<Type, MethodInfo[]>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static bool loaded;
        static double clock, fixedClock;

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void AddComponent(Component c)
        {
            if (c is Behaviour b)
            {
                behaviours.Add(b);
            }
            else if (c is Collider col)
            {
                colliders.Add(col);
            }
            else if (c is Rigidbody body)
            {
                bodies.Add(body);
            }
        }

        internal static bool IsLive(GameObject go)
        {
            return loaded && go != null && !go.destroyed && !go.transform.root.gameObject.isAsset;
        }

        /// <summary> Host side: marks a prefab as an asset outside the scene. </summary>
        public static void MarkAsset(GameObject root)
        {
            root.isAsset = true;
        }

        /// <summary> Host side: loads the scene built so far; its active objects get Awake and OnEnable. </summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.isAsset)
                {
                    Refresh(go);
                }
            }
        }

        /// <summary> Host side: runs frames until that much game time has passed. </summary>
        public static void Run(float seconds)
        {
            double end = clock + seconds - 1e-6;
            while (clock < end)
            {
                Frame();
            }
        }

        /// <summary> Host side: one frame of 1 / Application.targetFrameRate seconds. </summary>
        public static void Frame()
        {
            // Every frame lasts exactly 1/targetFrameRate seconds, or 1/60 when that is not
            // positive, whereas Unity's frame time follows real time.
            double dt = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            double target = clock + dt;
            CallStarts();
            while (fixedClock + Time.fixedDeltaTime <= target + 1e-6)
            {
                fixedClock += Time.fixedDeltaTime;
                Time.time = (float)fixedClock;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast(FixedUpdate);
                Physics.Step(Time.fixedDeltaTime);
                CallStarts();
            }
            clock = target;
            Time.time = (float)clock;
            Time.deltaTime = (float)dt;
            CallStarts();
            Broadcast(Update);
            Broadcast(LateUpdate);
            foreach (Object o in pendingDestroy.ToArray())
            {
                DestroyNow(o);
            }
            pendingDestroy.Clear();
            Input.EndFrame();
        }

        /// <summary> Host side: ends the scene. Everything is destroyed, and time, input and physics start over. </summary>
        public static void Unload()
        {
            // Objects here are only flagged as destroyed, and no OnDisable or OnDestroy is sent,
            // unlike a Unity scene unload, which sends both.
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            behaviours.Clear();
            colliders.Clear();
            bodies.Clear();
            pendingDestroy.Clear();
            loaded = false;
            clock = fixedClock = 0;
            Time.time = Time.deltaTime = 0;
            Input.Reset();
            Resources.Clear();
            Social.Reset();
            Physics.Reset();
            EventSystem.current.pointerOverUI = false;
        }

        /// <summary> Components of type T on the scene's objects, in the order the objects were made. </summary>
        public static List<T> FindAll<T>(bool includeInactive) where T : class
        {
            List<T> result = new List<T>();
            foreach (GameObject go in objects.ToArray())
            {
                if (IsLive(go) && (includeInactive || go.activeInHierarchy))
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T found)
                        {
                            result.Add(found);
                        }
                    }
                }
            }
            return result;
        }

        static MethodInfo[] Messages(Type type)
        {
            if (!messages.TryGetValue(type, out MethodInfo[] found))
            {
                found = new MethodInfo[messageNames.Length];
                for (int i = 0; i < messageNames.Length; i++)
                {
                    // OnCollisionEnter is found only with its one Collision parameter. Unity also
                    // calls a parameterless OnCollisionEnter, which this lookup never picks up.
                    int parameters = i == OnCollisionEnter ? 1 : 0;
                    for (Type t = type; t != null && found[i] == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    {
                        foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (m.Name == messageNames[i] && m.GetParameters().Length == parameters)
                            {
                                found[i] = m;
                                break;
                            }
                        }
                    }
                }
                messages[type] = found;
            }
            return found;
        }

        static void Send(Behaviour b, int message, object argument = null)
        {
            MethodInfo m = Messages(b.GetType())[message];
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(b, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // An exception from a message is written to standard output and the loop goes on;
                // Unity logs it to its own console instead.
                Console.WriteLine("Exception in " + b.GetType().Name + "." + m.Name + ": " + e.InnerException);
            }
        }

        /// <summary>
        /// Brings the messages of a changed hierarchy up to date: Awake the first time an object is
        /// active in the scene, OnEnable and OnDisable as its behaviours turn on and off.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            if (!IsLive(go))
            {
                return;
            }
            List<GameObject> tree = new List<GameObject>();
            Collect(go.transform, tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is Behaviour b) || b.destroyed || g.destroyed)
                    {
                        continue;
                    }
                    if (g.activeInHierarchy && !b.awoken)
                    {
                        b.awoken = true;
                        Send(b, Awake);
                    }
                    bool on = g.activeInHierarchy && b.enabled && !b.destroyed;
                    if (on && !b.enableCalled)
                    {
                        b.enableCalled = true;
                        Send(b, OnEnable);
                    }
                    else if (!on && b.enableCalled)
                    {
                        b.enableCalled = false;
                        Send(b, OnDisable);
                    }
                }
            }
        }

        static void Collect(Transform t, List<GameObject> tree)
        {
            tree.Add(t.gameObject);
            foreach (Transform child in t.children.ToArray())
            {
                Collect(child, tree);
            }
        }

        static bool Running(Behaviour b)
        {
            return !b.destroyed && b.enabled && IsLive(b.gameObject) && b.gameObject.activeInHierarchy;
        }

        static void CallStarts()
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (!b.started && b.awoken && Running(b))
                {
                    b.started = true;
                    Send(b, Start);
                }
            }
        }

        static void Broadcast(int message)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.started && Running(b))
                {
                    Send(b, message);
                }
            }
        }

        internal static void SendCollision(Collider self, Collider other)
        {
            Collision collision = new Collision();
            collision.collider = other;
            List<GameObject> targets = new List<GameObject> { self.gameObject };
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject)
            {
                targets.Add(body.gameObject);
            }
            foreach (GameObject go in targets)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Behaviour b && !b.destroyed && go.activeInHierarchy)
                    {
                        Send(b, OnCollisionEnter, collision);
                    }
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!pendingDestroy.Contains(obj))
            {
                pendingDestroy.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go.transform, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        DestroyComponent(c);
                    }
                    g.destroyed = true;
                    objects.Remove(g);
                }
                Transform parent = go.transform.parent;
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                    go.transform.parentTransform = null;
                }
            }
            else if (obj is Component component)
            {
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && IsLive(b.gameObject))
            {
                if (b.enableCalled)
                {
                    b.enableCalled = false;
                    Send(b, OnDisable);
                }
                if (b.awoken)
                {
                    Send(b, OnDestroy);
                }
            }
            c.destroyed = true;
            behaviours.Remove(c as Behaviour);
            colliders.Remove(c as Collider);
            bodies.Remove(c as Rigidbody);
        }
    }
}
