// Stand-in for Unity's UnityEngine.UI.ScrollRect (see README).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Keeps its scroll position (0..1 per axis, 1 = top/right as in Unity) and fires onValueChanged
    // when it changes; a drag moves the content by the pointer delta and keeps the last delta as velocity. Elastic,
    // vertically: the content may be pulled past its ends while dragged, and springs back once let go.
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] float m_ScrollSensitivity = 1f;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        Vector2 m_Velocity;
        bool m_Dragging;

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                if (m_NormalizedPosition == value) return;
                m_NormalizedPosition = value;
                m_OnValueChanged.Invoke(m_NormalizedPosition);
            }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
        }

        // Elastic spring-back: once the finger is up, content pulled past an end moves back to it within about
        // Elasticity seconds.
        protected virtual void LateUpdate()
        {
            if (m_Dragging || m_Content == null || m_Viewport == null || !m_Vertical) return;
            float offset = VerticalOffset();
            if (offset == 0) return;
            Vector2 position = m_Content.anchoredPosition;
            position.y += Mathf.Abs(offset) < 0.5f ? offset : offset * Mathf.Min(1f, Time.deltaTime / Elasticity);
            m_Content.anchoredPosition = position;
            m_OnValueChanged.Invoke(m_NormalizedPosition);
        }

        const float Elasticity = 0.1f;

        // How far the content must move up (above 0) or down to fill the viewport again; content shorter than the
        // viewport is held at its top.
        float VerticalOffset()
        {
            Rect view = m_Viewport.rect;
            Rect rect = m_Content.rect;
            float height = Mathf.Max(rect.height, view.height);
            float top = m_Content.localPosition.y + rect.yMax;
            if (top < view.yMax) return view.yMax - top;
            if (top - height > view.yMin) return view.yMin - (top - height);
            return 0;
        }

        public void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive()) return;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive()) return;
            Move(eventData.delta);
            m_Velocity = eventData.delta;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Dragging = false;
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive()) return;
            Vector2 delta = data.scrollDelta;
            delta.y *= -1;
            Move(delta * m_ScrollSensitivity);
        }

        void Move(Vector2 delta)
        {
            if (!m_Horizontal) delta.x = 0;
            if (!m_Vertical) delta.y = 0;
            if (delta == Vector2.zero) return;
            if (m_Content != null) m_Content.anchoredPosition += delta;
            m_OnValueChanged.Invoke(m_NormalizedPosition);
        }
    }
}
