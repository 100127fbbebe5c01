// Stand-in for TextMesh Pro's TextMeshProUGUI: the TMP_Text of a UI canvas.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
