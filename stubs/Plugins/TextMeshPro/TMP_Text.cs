// Stand-in for TextMesh Pro's TMPro.TMP_Text, TextMeshPro and TextMeshProUGUI (see README).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// Keeps its string; the preferred size is worked out from the characters, as the UI Text
    /// stand-in does (a CJK or other wide character is fontSize wide, any other half of it; a line
    /// is fontSize high).
    /// </summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = string.Empty;
        [SerializeField] protected float m_fontSize = 36;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? string.Empty; }
        }

        public float preferredWidth
        {
            get
            {
                float max = 0;
                foreach (string line in m_text.Split('\n'))
                {
                    float w = 0;
                    foreach (char c in line) w += c >= 0x2E80 ? m_fontSize : m_fontSize * 0.5f;
                    if (w > max) max = w;
                }
                return max;
            }
        }

        public float preferredHeight
        {
            get { return m_text.Length == 0 ? 0 : m_text.Split('\n').Length * m_fontSize; }
        }
    }

    /// <summary>Text in the 3D scene.</summary>
    public class TextMeshPro : TMP_Text
    {
    }

    /// <summary>Text on a UI canvas.</summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
