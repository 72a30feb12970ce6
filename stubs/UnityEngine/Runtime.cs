// Stand-in for the Unity engine: Time, Random, Debug, Application, Screen and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Frame time, the random stream, logging and screen size are engine-wide statics, and
    /// PlayerPrefs reads its file again whenever persistentDataPath changes.
    /// </summary>
    public static class Time
    {
        public static float deltaTime
        {
            // Unity scales deltaTime by Time.timeScale, while here both properties give the same
            // raw frame time.
            get { return Engine.FrameTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return Engine.FrameTime; }
        }
    }

    public static class Random
    {
        static System.Random s_random = new System.Random();

        public static void InitState(int seed)
        {
            s_random = new System.Random(seed);
        }

        // max exclusive
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_random.Next(min, max);
        }
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public static class Debug
    {
        internal static TextWriter s_out = Console.Out;

        internal static void log(LogType type, string message, string stackTrace)
        {
            if (s_out != null)
            {
                s_out.WriteLine("[" + type + "] " + message);
            }
            Application.raiseLog(message, stackTrace ?? "", type);
        }

        public static void Log(object message)
        {
            log(LogType.Log, message + "", Environment.StackTrace);
        }

        public static void LogWarning(object message)
        {
            log(LogType.Warning, message + "", Environment.StackTrace);
        }

        public static void LogError(object message)
        {
            log(LogType.Error, message + "", Environment.StackTrace);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceivedThreaded;

        public static int targetFrameRate = -1;

        internal static void raiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback callback = logMessageReceivedThreaded;
            if (callback != null)
            {
                callback(condition, stackTrace, type);
            }
        }

        public static string productName
        {
            get { return "FlyBlock"; }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("FLYBLOCK_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FlyBlock");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            // This stub only prints the URL; Unity hands it to the system to open.
            Debug.s_out?.WriteLine("OpenURL " + url);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Unity reports the real window size, while this stub always answers 720 by 1280.
        /// </summary>
        public static int width
        {
            get { return 720; }
        }

        public static int height
        {
            get { return 1280; }
        }

        public static int sleepTimeout = SleepTimeout.NeverSleep;
    }

    // keys kept in a file under persistentDataPath: loaded on first use, written on Save and on quit
    public static class PlayerPrefs
    {
        static Dictionary<string, int> s_values;
        static string s_file;

        static Dictionary<string, int> values()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (s_values == null || file != s_file)
            {
                s_file = file;
                s_values = new Dictionary<string, int>();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v))
                        {
                            s_values[line.Substring(0, eq)] = v;
                        }
                    }
                }
            }
            return s_values;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values().TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values()[key] = value;
        }

        public static void DeleteAll()
        {
            values().Clear();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values())
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(s_file, lines);
        }
    }
}
