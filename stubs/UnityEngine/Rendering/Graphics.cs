// Stand-in for Unity's Graphics: Blit draws nothing; it records the last blit and counts them for the host.
namespace UnityEngine
{
    public static class Graphics
    {
        /// <summary>What one Blit was given.</summary>
        public struct BlitRecord
        {
            public Texture source;
        }

        /// <summary>Blits since the last reset.</summary>
        public static int blitCount { get; private set; }

        /// <summary>The last blit (default when none).</summary>
        public static BlitRecord lastBlit { get; private set; }

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1)
        {
            lastBlit = new BlitRecord { source = source };
            blitCount++;
        }

    }
}
