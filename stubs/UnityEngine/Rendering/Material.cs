// Stand-in for Unity's Material: a name, a shader and colour properties ("_Color" is color).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private const string MainColor = "_Color";
        private Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        // The renderer this material is the own instance of (see Renderer.material), else null.
        internal Renderer owner;

        public Shader shader { get; set; }

        public Material(Shader shader)
        {
            this.shader = shader;
            m_Colors[MainColor] = Color.white;
        }

        /// <summary>A copy of source: name, shader and colours.</summary>
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
        }

        public Color color
        {
            get { return GetColor(MainColor); }
            set { SetColor(MainColor, value); }
        }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        /// <summary>The colour last set under name; one never set reads as (0, 0, 0, 0).</summary>
        public Color GetColor(string name)
        {
            Color value;
            return m_Colors.TryGetValue(name, out value) ? value : new Color(0f, 0f, 0f, 0f);
        }
    }
}
