// Stand-in for Unity's UnityEngine.LayerMask (see README).
namespace UnityEngine
{
    // A bit set of the 32 layers.
    public struct LayerMask
    {
        private int m_Mask;

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask;
            mask.m_Mask = intVal;
            return mask;
        }
    }
}
