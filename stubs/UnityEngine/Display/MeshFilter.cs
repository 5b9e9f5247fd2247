// Stand-in for Unity's UnityEngine.MeshFilter (see README).
namespace UnityEngine
{
    public sealed class MeshFilter : Component
    {
        private Mesh m_SharedMesh;

        public Mesh sharedMesh
        {
            get { return m_SharedMesh; }
            set { m_SharedMesh = value; }
        }

        // The first read gives this filter its own copy of the shared mesh (an empty mesh if there is none),
        // so changes to it touch no other object.
        public Mesh mesh
        {
            get
            {
                if (m_SharedMesh == null)
                {
                    m_SharedMesh = new Mesh();
                    m_SharedMesh.instanceOwner = this;
                }
                else if (!ReferenceEquals(m_SharedMesh.instanceOwner, this))
                {
                    m_SharedMesh = m_SharedMesh.Duplicate(m_SharedMesh.name + " Instance");
                    m_SharedMesh.instanceOwner = this;
                }
                return m_SharedMesh;
            }
            set { m_SharedMesh = value; }
        }
    }
}
