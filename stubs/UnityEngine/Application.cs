// Stand-in for Unity's engine: application, time, input, log and resources.
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;

        /// <summary>Takes effect at the end of the frame: the scene is built beside the loaded one, destroying nothing.</summary>
        public static void LoadLevelAdditive(string name) => Engine.additiveLevels.Add(name);

        public static void Quit()
        {
            Debug.Log("quit");
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url) => Debug.Log("open " + url);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static bool GetMouseButton(int button) => button == 0 && Engine.MouseHeld;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WWW
    {
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public static class Resources
    {
        /// <summary>A file under Resources/ beside the assembly, by path without its extension.</summary>
        public static Object Load(string path)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file != null && file.EndsWith(".physicMaterial")
                ? new PhysicMaterial { name = Path.GetFileNameWithoutExtension(file) } : null;
        }
    }
}
