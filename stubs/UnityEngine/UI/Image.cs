// Stand-in for Unity UI's Image: a Graphic showing a sprite, filled from 0 to 1 (fillAmount is clamped, as in Unity).
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        Sprite m_Sprite;
        float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }
}
