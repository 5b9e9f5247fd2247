// Stand-in for Unity's UnityEngine.ColorUtility (see README).
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Unity's ToHtmlStringRGBA and TryParseHtmlString are absent here.
    /// </summary>
    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color)
        {
            Color32 c = color;
            return string.Format(CultureInfo.InvariantCulture, "{0:X2}{1:X2}{2:X2}", c.r, c.g, c.b);
        }
    }
}
