// Stand-in for Unity's Gradient: a plain serializable value; src/ only creates one.
namespace UnityEngine
{
    [System.Serializable]
    public class Gradient
    {
    }
}
