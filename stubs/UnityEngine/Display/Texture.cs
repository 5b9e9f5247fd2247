// Stand-in for Unity's UnityEngine.Texture (see README).
namespace UnityEngine
{
    public class Texture : Object
    {
        protected Texture()
        {
        }

        public virtual int width { get { return 0; } set { } }
        public virtual int height { get { return 0; } set { } }
        public virtual int mipmapCount { get { return 1; } }
    }
}
