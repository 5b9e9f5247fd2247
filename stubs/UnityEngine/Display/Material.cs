// Stand-in for Unity's UnityEngine.Material (see README): keeps its shader and property values, renders nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, object> m_Properties = new Dictionary<string, object>();
        private HashSet<string> m_Keywords = new HashSet<string>();
        private int m_RenderQueue = -1;

        // The Renderer that made this material as its own copy (Renderer.material), if any.
        [System.NonSerialized] internal Renderer instanceOwner;

        private Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = string.Empty;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Properties = new Dictionary<string, object>(source.m_Properties);
            m_Keywords = new HashSet<string>(source.m_Keywords);
            m_RenderQueue = source.m_RenderQueue;
        }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        private T Get<T>(string name, T fallback)
        {
            object value;
            if (m_Properties.TryGetValue(name, out value) && value is T) return (T)value;
            return fallback;
        }

        public void SetColor(string name, Color value) { m_Properties[name] = value; }
        public Color GetColor(string name) { return Get(name, new Color(1f, 1f, 1f, 1f)); }
        public void SetTexture(string name, Texture value) { m_Properties[name] = value; }
    }
}
