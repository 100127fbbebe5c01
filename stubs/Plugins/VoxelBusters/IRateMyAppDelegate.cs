// Stand-in for Voxel Busters Native Plugins' IRateMyAppDelegate: the game's say on whether and how the rate dialog shows.
namespace VoxelBusters.NativePlugins
{
    public interface IRateMyAppDelegate
    {
        bool CanShowRateMyAppDialog();
        void OnBeforeShowingRateMyAppDialog();
    }
}
