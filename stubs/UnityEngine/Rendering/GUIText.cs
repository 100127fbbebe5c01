// Stand-in for Unity's legacy GUIText: a Behaviour holding text.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text { get; set; } = "";
    }
}
