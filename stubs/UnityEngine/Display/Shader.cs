// Stand-in for Unity's UnityEngine.Shader (see README): a named placeholder, one per name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_ByName = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        // There are no shader files here, so every name finds a placeholder of that name.
        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader shader;
            if (!s_ByName.TryGetValue(name, out shader) || shader == null)
            {
                shader = new Shader();
                shader.name = name;
                s_ByName[name] = shader;
            }
            return shader;
        }
    }
}
