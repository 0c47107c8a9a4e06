// STAND-IN of the part of Unity that runs a scene: the host (the example) builds the objects, starts
// the scene and moves its clock. Nothing waits in real time.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<GameObject> objects = new List<GameObject>();
        private static float time;

        // What Invoke and InvokeRepeating have scheduled.
        private class Call
        {
            public float due, rate;
            public int order;
            public MonoBehaviour script;
            public string method;
        }
        private static List<Call> calls = new List<Call>();
        private static int order;

        // An empty scene at time 0.
        public static void Clear()
        {
            objects.Clear();
            calls.Clear();
            time = 0;
        }

        // Start once on each script, as Unity does before the first frame.
        public static void Start()
        {
            foreach (var script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                Run(script, "Start");
        }

        // The clock moves on: what falls due runs in time order, what it schedules meanwhile included.
        public static void Advance(float seconds)
        {
            float end = time + seconds;
            Call next;
            while ((next = calls.Where(c => c.due <= end).OrderBy(c => c.due).ThenBy(c => c.order).FirstOrDefault()) != null)
            {
                time = next.due;
                calls.Remove(next);
                if (next.rate > 0)
                    Schedule(next.script, next.method, next.rate, next.rate);
                Run(next.script, next.method);
            }
            time = end;
        }

        internal static void Schedule(MonoBehaviour script, string method, float delay, float rate)
        {
            calls.Add(new Call { due = time + delay, rate = rate, order = order++, script = script, method = method });
        }

        internal static void Cancel(MonoBehaviour script, string method)
        {
            calls.RemoveAll(c => c.script == script && c.method == method);
        }

        private static void Run(MonoBehaviour script, string method)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
