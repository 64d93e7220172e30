// Stand-in for the Unity engine's services: logging, the application, saved preferences, JSON,
// the screen, the device's abilities and the editor attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Debug
    {
        static bool raising;

        public static void Log(object message)
        {
            Write(LogType.Log, message, null);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message, null);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message, null);
        }

        // A log written by a handler while it runs is not raised again; the stack trace is taken
        // only for a log that is raised.
        internal static void Write(LogType type, object message, string stackTrace)
        {
            Console.WriteLine("[{0}] {1}", type, message);
            if (raising)
            {
                return;
            }
            raising = true;
            try
            {
                Application.Raise(message.ToString(), stackTrace ?? Environment.StackTrace, type);
            }
            finally
            {
                raising = false;
            }
        }
    }

    public static class Application
    {
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Host-facing: set once the game has asked to quit.
        /// </summary>
        public static bool quitRequested;

        /// <summary>
        /// Only sets quitRequested here; Unity's Quit closes the running player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            if (logMessageReceived != null)
            {
                logMessageReceived(condition, stackTrace, type);
            }
        }

        internal static void Reset()
        {
            logMessageReceived = null;
            quitRequested = false;
        }
    }

    /// <summary>
    /// Kept in a file in the working folder, so a restart keeps them.
    /// </summary>
    public static class PlayerPrefs
    {
        const string kFile = "PlayerPrefs.json";
        internal static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(kFile) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(kFile)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Writes the whole file on every set here, while Unity keeps changes in memory until
            // Save is called or the application quits.
            Save();
        }

        public static int GetInt(string key)
        {
            int value;
            // Reads the int back from the stored string, so a numeric string saved with SetString
            // also counts here; Unity keeps ints apart from strings.
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(kFile, JsonSerializer.Serialize(Values));
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 540;
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects = true;
    }

    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is ignored here; Unity keeps it for its Add Component menu.
        /// </summary>
        public AddComponentMenu(string menuName)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
