// Stand-in for Voxel Busters Native Plugins' ShareSheet: what the phone's share sheet offers (text, URL, an image).
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public class ShareSheet
    {
        public string Text { get; set; }
        public string URL { get; set; }

        /// <summary>The plugin's own copy of the attached image, so the caller may destroy its texture.</summary>
        public Texture2D AttachedImage { get; private set; }

        public void AttachImage(Texture2D texture)
        {
            if (texture == null)
            {
                AttachedImage = null;
                return;
            }
            AttachedImage = new Texture2D(texture.width, texture.height);
            AttachedImage.name = texture.name;
        }
    }
}
