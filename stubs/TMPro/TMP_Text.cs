// Stand-in for TextMesh Pro's TMP_Text: a UI Graphic showing a string (color comes from Graphic).
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        string m_text = "";

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? ""; }
        }
    }
}
