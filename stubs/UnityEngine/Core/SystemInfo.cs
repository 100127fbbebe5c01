// Stand-in for Unity's SystemInfo: this machine's own name and memory; the host may set others.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceName { get; set; } = System.Environment.MachineName;

        public static int systemMemorySize { get; set; } =
            (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }
}
