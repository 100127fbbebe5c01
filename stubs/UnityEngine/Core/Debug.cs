// Stand-in for Unity's Debug: the console is a list of lines the host can read.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>The console's lines, oldest first; the oldest go past 1000.</summary>
        public static readonly List<string> lines = new List<string>();

        public static bool isDebugBuild
        {
            get { return false; }
        }

        public static void Log(object message)
        {
            if (lines.Count >= 1000)
                lines.RemoveAt(0);
            lines.Add(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Log(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }
}
