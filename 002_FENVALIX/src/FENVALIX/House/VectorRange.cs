using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// The segment between two points, used to keep a point on it.
    /// </summary>
    public class VectorRange
    {
        private Vector3 _start;
        private Vector3 _end;

        public VectorRange(Vector3 start, Vector3 end)
        {
            _start = start;
            _end = end;
        }

        /// <summary>
        /// result is the point projected onto the segment and clamped to its ends; the return
        /// value tells whether the projection already lay between them.
        /// </summary>
        public bool IsInRange(Vector3 point, out Vector3 result)
        {
            Vector3 line = _end - _start;
            float sqrLength = line.sqrMagnitude;
            if (sqrLength == 0f)
            {
                result = _start;
                return point == _start;
            }
            float t = Vector3.Dot(point - _start, line) / sqrLength;
            result = _start + line * Mathf.Clamp01(t);
            return t >= 0f && t <= 1f;
        }
    }
}
