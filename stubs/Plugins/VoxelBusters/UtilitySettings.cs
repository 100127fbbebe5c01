// Stand-in for Voxel Busters Native Plugins' UtilitySettings and RateMyAppSettings: the rate dialog's message.
namespace VoxelBusters.NativePlugins
{
    public class UtilitySettings
    {
        readonly RateMyAppSettings rateMyApp = new RateMyAppSettings();

        public RateMyAppSettings RateMyApp
        {
            get { return rateMyApp; }
        }
    }

    public class RateMyAppSettings
    {
        public string Message { get; set; } = "If you enjoy this app, please take a moment to rate it.";
    }
}
