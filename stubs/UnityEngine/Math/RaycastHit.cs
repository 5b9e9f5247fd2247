// Stand-in for Unity's UnityEngine.RaycastHit (see README).
namespace UnityEngine
{
    public struct RaycastHit
    {
        private Vector3 m_Point;
        private Vector3 m_Normal;
        private float m_Distance;
        private Collider m_Collider;
        private int m_TriangleIndex;

        internal RaycastHit(Collider collider, Vector3 point, Vector3 normal, float distance, int triangleIndex)
        {
            m_Collider = collider;
            m_Point = point;
            m_Normal = normal;
            m_Distance = distance;
            m_TriangleIndex = triangleIndex;
        }

        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
        /// <summary>
        /// Always the collider's transform here; Unity gives the attached Rigidbody's transform
        /// first.
        /// </summary>
        public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
    }
}
