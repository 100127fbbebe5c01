// Stand-in for Unity's RenderTexture: a size; temporary ones are created, then released.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private bool m_Created;

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
        }

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public void Release()
        {
            m_Created = false;
        }

        /// <summary>True from GetTemporary (or Create) until ReleaseTemporary (or Release).</summary>
        public bool IsCreated()
        {
            return m_Created;
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0)
        {
            RenderTexture texture = new RenderTexture(width, height, depthBuffer);
            texture.Create();
            return texture;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if ((object)temp != null) temp.Release();
        }
    }
}
