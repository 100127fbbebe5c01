// Stand-in for Unity UI's Text: a Graphic showing a string in a font.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        string m_Text = "";
        Font m_Font;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }
    }
}
