// Stand-in for Unity's Font: a plain asset with a name.
namespace UnityEngine
{
    public class Font : Object
    {
        public Font()
        {
        }
    }
}
