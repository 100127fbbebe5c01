// Stand-in for Unity's UnityEngine.Animations namespace: only the Axis flags, so `using UnityEngine.Animations;` compiles.
namespace UnityEngine.Animations
{
    [System.Flags]
    public enum Axis
    {
        None = 0,
        X = 1,
        Y = 2,
        Z = 4
    }
}
