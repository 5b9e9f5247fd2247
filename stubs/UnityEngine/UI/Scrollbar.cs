// Stand-in for Unity's UnityEngine.UI.Scrollbar (see README).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] float m_Size = 0.2f;
        /// <summary>
        /// Unlike Unity's, this event is never fired.
        /// </summary>
        [SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();

        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }
    }
}
