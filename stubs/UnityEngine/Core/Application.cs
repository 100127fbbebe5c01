// Stand-in for Unity's Application: the platform, and the URLs opened and the quit asked for, kept for the host.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        static RuntimePlatform? hostPlatform;

        /// <summary>The URLs asked for, oldest first.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>Set once Quit has been asked for.</summary>
        public static bool quitRequested { get; private set; }

        public static RuntimePlatform platform
        {
            get { return hostPlatform ?? MachinePlatform(); }
            set { hostPlatform = value; }
        }

        static RuntimePlatform MachinePlatform()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return RuntimePlatform.WindowsPlayer;
            return RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
        }

        /// <summary>Records the quit and sends OnApplicationQuit to every behaviour, as Unity does on quitting.</summary>
        public static void Quit()
        {
            quitRequested = true;
            Engine.Broadcast("OnApplicationQuit");
        }
    }
}
