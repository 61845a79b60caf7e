// Stand-in for UnityEngine.Application and Debug. This machine plays the editor. Log lines go to
// standard output, warnings and errors marked.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxEditor,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value in this stub, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxEditor;

        public static bool isEditor => true;

        /// <summary>The folder the GAME_DATA_DIR setting names; by default ~/.idle-game.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".idle-game");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit()
        {
            EngineHost.Quit();
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        internal static void Log(string mark, object message)
        {
            Console.WriteLine(mark + (message?.ToString() ?? "Null"));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log("", message);
        }

        public static void LogWarning(object message)
        {
            Application.Log("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Application.Log("Error: ", message);
        }
    }

    /// <summary>Stand-in for UnityEngine.Screen: a portrait phone screen.</summary>
    public static class Screen
    {
        /// <summary>
        /// Fixed sizes in this stub, unlike Unity, which gives the current screen's size in pixels.
        /// </summary>
        public static int width => 1080;

        public static int height => 1920;
    }
}
