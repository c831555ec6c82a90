// Stand-in for the Unity engine (not Unity itself): the frame loop that Unity runs, played here
// on a simulated clock of 100 ms a frame. Each frame: Start on new behaviours, Update on all live
// ones in the order they were made, the coroutines whose wait is over, then the frame's destroys.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        const int step = 100;
        static int now;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Object> destroys = new List<Object>();
        internal static MonoBehaviour current;
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int due;
        }

        public static void Reset()
        {
            now = 0;
            objects.Clear();
            behaviours.Clear();
            destroys.Clear();
            routines.Clear();
            Input.Release();
        }

        public static void Frame()
        {
            now += step;
            List<MonoBehaviour> live = behaviours.FindAll(Runs);
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (Runs(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            // Coroutines on a deactivated object keep running here until the owner is destroyed,
            // unlike Unity, which stops them on deactivation. Since the list is copied after
            // Update, a coroutine started during Update that yields null resumes in this same
            // frame, not the next one as in Unity.
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner)
                {
                    routines.Remove(routine);
                }
                else if (routine.due <= now)
                {
                    Resume(routine);
                }
            }
            foreach (Object obj in destroys.ToArray())
            {
                if (obj)
                {
                    obj.Remove();
                }
            }
            destroys.Clear();
            Input.Release();
        }

        // Runs frames for that many seconds.
        public static void Run(float seconds)
        {
            for (int i = 0; i * step < seconds * 1000; i++)
            {
                Frame();
            }
        }

        // Runs one frame, then more until every coroutine has finished (at most a simulated minute).
        public static void Settle()
        {
            int frames = 0;
            do
            {
                Frame();
                frames++;
            }
            while (routines.Count > 0 && frames < 600);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine();
            routine.owner = owner;
            routine.body = body;
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                // Any yielded value other than WaitForSeconds, including a nested IEnumerator,
                // counts as a zero wait, where Unity would run a nested routine to its end first.
                routine.due = now + (wait == null ? 0 : (int)System.Math.Round(wait.seconds * 1000));
            }
            else
            {
                routines.Remove(routine);
            }
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.enabled && !behaviour.gameObject.asset && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            MonoBehaviour caller = current;
            current = behaviour;
            try
            {
                // An exception leaves Frame and skips the rest of that frame, whereas Unity logs
                // it and goes on with the next behaviour.
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            finally
            {
                current = caller;
            }
        }
    }
}
