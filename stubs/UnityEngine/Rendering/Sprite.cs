// Stand-in for Unity's Sprite: a plain asset with a name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
