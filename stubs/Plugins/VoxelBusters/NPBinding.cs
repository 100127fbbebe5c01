// Stand-in for Voxel Busters Native Plugins' NPBinding: the entry to the phone's features (store page, rate dialog, share sheet).
namespace VoxelBusters.NativePlugins
{
    public static class NPBinding
    {
        static Utility utility;
        static Sharing sharing;

        public static Utility Utility
        {
            get { return utility ?? (utility = new Utility()); }
        }

        public static Sharing Sharing
        {
            get { return sharing ?? (sharing = new Sharing()); }
        }
    }
}
