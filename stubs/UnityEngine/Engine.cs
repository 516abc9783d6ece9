// A stand-in for the Unity engine, which cannot run here: the host side that plays the scene frame by frame, and its clock and mouse.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly HashSet<Behaviour> seen = new HashSet<Behaviour>();
        internal static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static bool released;
        private static GameObject pressed;

        public static void Step()
        {
            foreach (var behaviour in Behaviours(false).Where(b => seen.Add(b) && b.enabled))
            {
                // No Awake message is ever sent in this stub, unlike Unity, which calls Awake
                // before OnEnable.
                Send(behaviour, "OnEnable");
            }
            Broadcast("FixedUpdate");
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.Simulate(Time.deltaTime);
            }
            if (Input.down)
            {
                pressed = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
                SendTo(pressed, "OnMouseDown");
            }
            if (released)
            {
                SendTo(pressed, "OnMouseUp");
                pressed = null;
            }
            foreach (var behaviour in Behaviours(true).Where(b => started.Add(b)))
            {
                Send(behaviour, "Start");
            }
            Broadcast("Update");
            foreach (var coroutine in coroutines.Where(c => Time.time >= c.resumeAt).ToList())
            {
                if (coroutines.Contains(coroutine))
                {
                    coroutine.Resume();
                }
            }
            objects.RemoveAll(IsDestroyed);
            coroutines.RemoveAll(c => IsDestroyed(c.owner.gameObject));
            destroyed.Clear();
            Time.time += Time.deltaTime;
            Input.down = released = false;
        }

        public static void Run(float seconds)
        {
            for (var frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
            {
                Step();
            }
        }

        public static void Press(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.down = true;
        }

        public static void Move(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
        }

        public static void Release()
        {
            released = true;
        }

        public static void Set(Object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            seen.Clear();
            started.Clear();
            coroutines.Clear();
            pressed = null;
            Input.down = released = false;
            Time.time = 0;
        }

        internal static void Send(Behaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        private static IEnumerable<Behaviour> Behaviours(bool running)
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>())
                .Where(b => !running || (b.enabled && seen.Contains(b))).ToList();
        }

        private static void Broadcast(string message)
        {
            foreach (var behaviour in Behaviours(true).Where(b => b.enabled && b.gameObject.activeInHierarchy))
            {
                Send(behaviour, message);
            }
        }

        private static void SendTo(GameObject target, string message)
        {
            foreach (var behaviour in Behaviours(true).Where(b => b.gameObject == target))
            {
                Send(behaviour, message);
            }
        }

        private static bool IsDestroyed(GameObject gameObject)
        {
            return destroyed.Contains(gameObject) || (gameObject.transform.parent != null && IsDestroyed(gameObject.transform.parent.gameObject));
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s for every frame in this stub, unlike Unity, where deltaTime is the
        /// measured time of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;

        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static bool down;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 can report a press in this stub, unlike Unity, which also tracks the right
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output in this stub, where Unity writes to its console and log.
            Console.WriteLine(message);
        }
    }
}
