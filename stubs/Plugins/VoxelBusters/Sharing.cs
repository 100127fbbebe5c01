// Stand-in for Voxel Busters Native Plugins' Sharing: shows the phone's share sheet, which the user closes (no device: it calls back CLOSED at once).
namespace VoxelBusters.NativePlugins
{
    public class Sharing
    {
        public delegate void SharingCompletion(eShareResult _result);

        /// <summary>The sheet last shown, or null.</summary>
        public ShareSheet ShownSheet { get; private set; }

        public void ShowView(ShareSheet _shareView, SharingCompletion _onCompletion)
        {
            ShownSheet = _shareView;
            _onCompletion?.Invoke(eShareResult.CLOSED);
        }
    }
}
