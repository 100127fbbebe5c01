// Stand-in for Unity's Light: a Behaviour with an intensity.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }
}
