// Stand-in for Unity's SkinnedMeshRenderer: a Renderer.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
