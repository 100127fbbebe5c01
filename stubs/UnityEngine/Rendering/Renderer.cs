// Stand-in for Unity's Renderer: enabled, isVisible, shared materials and the renderer's own material instances.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private bool m_Enabled = true;
        private Material[] m_Materials = new Material[0];

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>Enabled on an object that is active in the hierarchy.</summary>
        public bool isVisible
        {
            get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; }
        }

        /// <summary>The first material as this renderer's own copy: a material it does not own yet is
        /// copied once, named "&lt;name&gt; (Instance)", and put in its place; later gets return that copy.</summary>
        public Material material
        {
            get { return OwnInstance(0); }
            set { sharedMaterial = value; }
        }

        /// <summary>Every material as this renderer's own copy (see material); a new array each get.</summary>
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++) OwnInstance(i);
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        private Material OwnInstance(int index)
        {
            if (index >= m_Materials.Length) return null;
            Material shared = m_Materials[index];
            if (shared == null) return shared;
            if (!ReferenceEquals(shared.owner, this))
            {
                Material copy = new Material(shared);
                copy.name = shared.name + " (Instance)";
                copy.owner = this;
                m_Materials[index] = copy;
            }
            return m_Materials[index];
        }

        // The copy gets its own array; the instances in it belong to the original renderer, so the copy
        // makes its own instances again on its first material get.
        internal override void OnCloned()
        {
            m_Materials = (Material[])m_Materials.Clone();
        }
    }
}
