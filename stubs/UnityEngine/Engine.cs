// Stand-in for the Unity engine (not here): the loaded level's objects, the frame loop, coroutines,
// messages and level loading, driven by the example.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>One frame is 1/30 s of game time times Time.timeScale.</summary>
        public const double Step = 1.0 / 30;

        /// <summary>Makes the objects of the level it is given; set by the example.</summary>
        public static Action<int> Builder;

        public static readonly List<GameObject> objects = new List<GameObject>();

        public static int level = -1;

        internal static int frame;

        internal static double time;

        internal static double levelStart;

        internal static int pending = -1;

        internal static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
        }

        public static void Load(int index)
        {
            foreach (GameObject gameObject in objects.ToArray())
                Remove(gameObject);
            level = index;
            pending = -1;
            levelStart = time;
            Builder(index);
            foreach (GameObject gameObject in objects.ToArray())
                Send(gameObject, "OnLevelWasLoaded", index);
        }

        public static void Frame()
        {
            frame++;
            GUI.drawn.Clear();
            // Awake waits for the first frame after an object is added, while Unity calls it as
            // the object is created or loaded.
            foreach (MonoBehaviour behaviour in Behaviours(false).Where(b => !b.awoken).ToArray())
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours(true).Where(b => !b.started).ToArray())
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // FixedUpdate runs exactly once a frame here, while Unity runs it on its own fixed
            // time step, zero or more times a frame.
            Each("FixedUpdate");
            foreach (GameObject gameObject in objects.Where(g => g.active).ToArray())
            {
                // Velocity moves the object with no gravity and no collision, though a Unity
                // Rigidbody uses gravity by default.
                Rigidbody body = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
                if (body != null)
                    gameObject.transform.position = gameObject.transform.position + body.velocity * Time.deltaTime;
            }
            Each("Update");
            foreach (MonoBehaviour behaviour in objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    if (behaviour.gameObject.destroyed)
                        break;
                    if (coroutine.frame < frame && time >= coroutine.until && !coroutine.Step())
                        behaviour.coroutines.Remove(coroutine);
                }
            }
            Each("LateUpdate");
            Each("OnGUI");
            time = Math.Round(time + Time.deltaTime, 6);
            if (pending >= 0)
                Load(pending);
        }

        /// <summary>
        /// Sends a message to every script on the object that has the method; one that returns
        /// IEnumerator runs as a coroutine.
        /// </summary>
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
                Call(behaviour, message, args);
        }

        static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
        {
            return objects.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled || !enabledOnly);
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours(true).ToArray())
            {
                if (behaviour.gameObject.active && !behaviour.gameObject.destroyed)
                    Call(behaviour, message);
            }
        }

        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
                return;
            object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            if (result is IEnumerator routine)
                behaviour.StartCoroutine(routine);
        }
    }

    public class Coroutine
    {
        readonly IEnumerator routine;

        internal int frame;

        internal double until;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        /// <summary>Runs the routine up to its next yield; false once it has ended.</summary>
        internal bool Step()
        {
            frame = Engine.frame;
            if (!routine.MoveNext())
                return false;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            until = Math.Round(Engine.time + (wait == null ? 0 : wait.seconds), 6);
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
