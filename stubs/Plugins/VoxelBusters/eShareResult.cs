// Stand-in for Voxel Busters Native Plugins' eShareResult: how a share sheet ended.
namespace VoxelBusters.NativePlugins
{
    public enum eShareResult
    {
        CLOSED,
    }
}
