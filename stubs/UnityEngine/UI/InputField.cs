// Stand-in for Unity's UnityEngine.UI.InputField (see README).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Keeps its text and fires its events. Pressing it selects and focuses it; losing the selection
    // (or DeactivateInputField) ends the edit and fires onEndEdit.
    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] ContentType m_ContentType = ContentType.Standard;
        [SerializeField] LineType m_LineType = LineType.SingleLine;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] bool m_ReadOnly;
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        bool m_Focused;
        public ContentType contentType { get { return m_ContentType; } set { m_ContentType = value; UpdateLabel(); } }
        public bool readOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
        public bool isFocused { get { return m_Focused; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit) text = m_Text.Substring(0, m_CharacterLimit);
            }
        }

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        // A single line drops line breaks; the character limit cuts the rest off.
        void SetText(string value, bool sendCallback)
        {
            if (m_Text == value) return;
            string val = value ?? string.Empty;
            if (m_LineType == LineType.SingleLine) val = val.Replace("\n", "").Replace("\t", "");
            // Unity's InputField also drops characters the content type rejects, such as letters
            // in an IntegerNumber field; this stub only removes line breaks and tabs and trims to
            // the length limit.
            if (m_CharacterLimit > 0 && val.Length > m_CharacterLimit) val = val.Substring(0, m_CharacterLimit);
            if (m_Text == val) return;
            m_Text = val;
            UpdateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }

        protected override void Awake()
        {
            base.Awake();
            UpdateLabel();
        }

        // What the user sees: the text (dots for a password) or the placeholder when empty.
        void UpdateLabel()
        {
            if (m_TextComponent != null)
                m_TextComponent.text = m_ContentType == ContentType.Password || m_ContentType == ContentType.Pin
                    ? new string('*', m_Text.Length) : m_Text;
            if (m_Placeholder != null)
                m_Placeholder.enabled = m_Text.Length == 0;
        }

        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable()) return;
            // Focus comes at once here; Unity's InputField takes it on its next frame update and
            // opens the on-screen keyboard then.
            m_Focused = true;
        }

        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            ActivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            if (!m_Focused) ActivateInputField();
        }
    }
}
