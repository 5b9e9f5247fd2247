// Stand-in for Unity's UnityEngine.UI.Text (see README).
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    // Keeps its string; the preferred size is worked out from the characters (a CJK or other wide
    // character is fontSize wide, any other half of it; a line is fontSize high).
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] bool m_RichText = true;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }

        string[] Lines()
        {
            string s = m_Text;
            if (m_RichText) s = Regex.Replace(s, "</?(b|i|size|color|material|quad)(=[^>]*)?>", "");
            return s.Split('\n');
        }

        public virtual float preferredWidth
        {
            get
            {
                float max = 0;
                foreach (string line in Lines())
                {
                    float w = 0;
                    foreach (char c in line) w += c >= 0x2E80 ? m_FontSize : m_FontSize * 0.5f;
                    if (w > max) max = w;
                }
                return max;
            }
        }
    }
}
