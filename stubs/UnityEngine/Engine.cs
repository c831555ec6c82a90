// Stand-in for the Unity engine (not Unity itself): input, quitting, random numbers, the log,
// the waits of coroutines and the Resources folder, as ONU's scripts and the example use them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        D,
        P
    }

    public static class Input
    {
        static KeyCode? key;
        static GameObject window;

        // A key pressed for one frame on the client whose scripts run on that object.
        public static void Press(KeyCode pressed, GameObject on)
        {
            key = pressed;
            window = on;
        }

        internal static void Release()
        {
            key = null;
        }

        public static bool GetKey(KeyCode code)
        {
            return key == code && FrameLoop.current && FrameLoop.current.gameObject == window;
        }

        public static bool GetKeyDown(KeyCode code)
        {
            return GetKey(code);
        }
    }

    public static class Application
    {
        public static event System.Action quitting;

        public static void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // Puts a prefab into the Resources folder: an asset, out of the scene.
        public static void Add(string path, GameObject prefab)
        {
            prefab.MakeAsset();
            assets[path] = prefab;
        }

        public static Object Load(string path, System.Type type)
        {
            Object found;
            assets.TryGetValue(path, out found);
            return found;
        }
    }
}
