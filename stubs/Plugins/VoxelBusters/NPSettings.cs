// Stand-in for Voxel Busters Native Plugins' NPSettings: the plugin's settings, here the rate dialog's.
namespace VoxelBusters.NativePlugins
{
    public static class NPSettings
    {
        static UtilitySettings utility;

        public static UtilitySettings Utility
        {
            get { return utility ?? (utility = new UtilitySettings()); }
        }
    }
}
