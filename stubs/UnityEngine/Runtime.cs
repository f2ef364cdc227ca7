// Stand-in for Unity's runtime services (UnityEngine): Time, Debug, Application, Screen, QualitySettings,
// PlayerPrefs kept in a file, and WWW answering as a machine with no network does.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

    public enum ScreenOrientation { LandscapeLeft, LandscapeRight }

    [Flags]
    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class Time
    {
        static float s_DeltaTime;
        internal static bool inFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; private set; }
        internal static int frameCount;

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : s_DeltaTime; }
        }

        internal static void Reset()
        {
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            time = 0f;
            s_DeltaTime = 0f;
            frameCount = 0;
        }

        internal static void BeginFrame(float realDelta)
        {
            s_DeltaTime = realDelta * timeScale;
            time += s_DeltaTime;
            frameCount++;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        // Set by the host (--platform).
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int targetFrameRate = -1;

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }

        // Nothing asks the user here: the request is granted at once.
        public static YieldInstruction RequestUserAuthorization(UserAuthorization mode)
        {
            return null;
        }

        public static bool HasUserAuthorization(UserAuthorization mode)
        {
            return true;
        }
    }

    public static class Screen
    {
        // Set by the host; a landscape phone screen by default.
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout;

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    // Saved in a plain file of key, tab, value lines in the folder that the host names, so it lasts from run to run.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;

        // Set by the host (--prefs); default a folder beside the program.
        public static string folder = Path.Combine(AppContext.BaseDirectory, "prefs");

        static string FilePath
        {
            get { return Path.Combine(folder, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int eq = line.IndexOf('\t');
                            if (eq > 0)
                            {
                                s_Values[line.Substring(0, eq)] = line.Substring(eq + 1);
                            }
                        }
                    }
                }
                return s_Values;
            }
        }

        // Forgets what was read, so the next call reads the folder's file again.
        public static void Reload()
        {
            s_Values = null;
        }

        internal static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        internal static string GetString(string key)
        {
            return GetString(key, "");
        }

        internal static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        internal static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(folder);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values)
            {
                lines.Add(kv.Key + "\t" + kv.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }
    }

    // A request made with no network: done at once, with an error.
    public sealed class WWW : YieldInstruction, IDisposable
    {
        public WWW(string url) { }

        // Nothing native is held.
        public void Dispose() { }

        public string error
        {
            get { return "Cannot resolve destination host"; }
        }
    }
}
