// Stand-in for Unity's UnityEngine.UI.Graphic and MaskableGraphic (see README).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Keeps the values a UI graphic is given; nothing is drawn.
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }

        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
