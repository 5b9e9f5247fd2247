// Stand-in for Unity's UnityEngine.EventSystems.EventSystem (see README).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    // Keeps the selected object and the object under the pointer. There is no screen to raycast:
    // the object under the pointer is the one the stand-in pointer (StandInPointer) last pressed.
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;

        GameObject m_CurrentSelected;
        bool m_SelectionGuard;

        // A scene always has one; when none was made, one is created on first use.
        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                    s_Current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return s_Current;
            }
            set { s_Current = value; }
        }

        protected override void Awake()
        {
            if (s_Current == null) s_Current = this;
        }

        protected override void OnDestroy()
        {
            if (s_Current == this) s_Current = null;
        }

        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

        public bool alreadySelecting { get { return m_SelectionGuard; } }

        // The object the stand-in pointer is over (set by StandInPointer; null = over the 3D scene).
        public GameObject pointerOverGameObject { get; set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard) return;
            if (selected == m_CurrentSelected) return;
            m_SelectionGuard = true;
            try
            {
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
                m_CurrentSelected = selected;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            }
            finally
            {
                m_SelectionGuard = false;
            }
        }

        public bool IsPointerOverGameObject()
        {
            return pointerOverGameObject != null && pointerOverGameObject.activeInHierarchy;
        }
    }
}
