using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Plan helpers on vectors: the plan point of a scene point, and turning about the up axis.
    /// </summary>
    public static class VectorExtensions
    {
        public static Vector2 XZToVector2(this Vector3 vec)
        {
            return new Vector2(vec.x, vec.z);
        }

        /// <summary>
        /// Turns the vector about the up axis by angle degrees, clockwise seen from above: (0,0,1)
        /// turned by 90 gives (1,0,0).
        /// </summary>
        public static Vector3 Rotate(this Vector3 vec, float angle)
        {
            return Quaternion.Euler(0f, angle, 0f) * vec;
        }
    }
}
