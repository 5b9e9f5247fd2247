// Stand-in for Unity's UnityEngine.RectTransform and RectTransformUtility: anchors, pivot, size and the rect
// derived from the parent's rect (see README).
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_AnchoredPosition = Vector2.zero;

        public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
        public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }

        // The parent's size: its rect, or the screen for a top-level rect.
        Vector2 ParentSize()
        {
            // With no RectTransform parent the stub measures against the fixed 1080 by 1920
            // screen, where Unity uses a zero parent size: anchors 0 to 1 with sizeDelta 0 give a
            // rect 1080 wide here and 0 wide in Unity.
            RectTransform p = parentTransform as RectTransform;
            if (p != null) return p.rect.size;
            return new Vector2(Screen.width, Screen.height);
        }

        Vector2 ParentMin()
        {
            RectTransform p = parentTransform as RectTransform;
            if (p != null) return p.rect.min;
            // The screen is centred on the origin, so anchors at (0, 0) put a top-level rect's
            // anchor reference at (-540, -960) here; with Unity's zero parent size it would be (0,
            // 0).
            return new Vector2(-Screen.width * 0.5f, -Screen.height * 0.5f);
        }

        Vector2 AnchorReference()
        {
            Vector2 size = ParentSize();
            Vector2 min = ParentMin();
            return new Vector2(
                min.x + size.x * (m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x),
                min.y + size.y * (m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y));
        }

        public override Vector3 localPosition
        {
            get
            {
                Vector2 r = AnchorReference();
                return new Vector3(r.x + m_AnchoredPosition.x, r.y + m_AnchoredPosition.y, m_LocalPosition.z);
            }
            set
            {
                Vector2 r = AnchorReference();
                m_AnchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
                m_LocalPosition.z = value.z;
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = ParentSize();
                float w = size.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x;
                float h = size.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y;
                return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
            }
        }

        public Vector2 offsetMin
        {
            get { return m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 change = value - offsetMin;
                m_SizeDelta -= change;
                m_AnchoredPosition += Vector2.Scale(change, Vector2.one - m_Pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 change = value - offsetMax;
                m_SizeDelta += change;
                m_AnchoredPosition += Vector2.Scale(change, m_Pivot);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 parentSize = ParentSize();
            Vector2 sd = m_SizeDelta;
            sd[i] = size - parentSize[i] * (m_AnchorMax[i] - m_AnchorMin[i]);
            m_SizeDelta = sd;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int i = (edge == Edge.Top || edge == Edge.Bottom) ? 1 : 0;
            bool fromEnd = edge == Edge.Top || edge == Edge.Right;
            float anchor = fromEnd ? 1f : 0f;
            Vector2 aMin = m_AnchorMin, aMax = m_AnchorMax, sd = m_SizeDelta, ap = m_AnchoredPosition;
            aMin[i] = anchor;
            aMax[i] = anchor;
            sd[i] = size;
            ap[i] = fromEnd ? -inset - size * (1f - m_Pivot[i]) : inset + size * m_Pivot[i];
            m_AnchorMin = aMin;
            m_AnchorMax = aMax;
            m_SizeDelta = sd;
            m_AnchoredPosition = ap;
        }

        internal void CopyRectFrom(RectTransform o)
        {
            m_AnchorMin = o.m_AnchorMin;
            m_AnchorMax = o.m_AnchorMax;
            m_Pivot = o.m_Pivot;
            m_SizeDelta = o.m_SizeDelta;
            m_AnchoredPosition = o.m_AnchoredPosition;
        }
    }

    public static class RectTransformUtility
    {
        // Intersects the ray through the screen point with the rect's plane (no camera: straight along z).
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            Ray ray = cam == null
                ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward)
                : cam.ScreenPointToRay(screenPoint);
            Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);
            float enter;
            if (!plane.Raycast(ray, out enter)) return false;
            worldPoint = ray.GetPoint(enter);
            return true;
        }
    }
}
