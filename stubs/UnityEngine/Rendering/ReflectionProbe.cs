// Stand-in for Unity's ReflectionProbe: a Behaviour whose RenderProbe only counts the renders asked for.
namespace UnityEngine
{
    public class ReflectionProbe : Behaviour
    {
        /// <summary>How many times RenderProbe was called (for the host to read).</summary>
        public int renderCount { get; private set; }

        public int RenderProbe()
        {
            renderCount++;
            return renderCount;
        }
    }
}
