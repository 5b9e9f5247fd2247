/*
 * Rewrites names starting with A, B, C or F: it keeps two characters, puts "010" in place of the
 * next three and keeps the rest, so "AB123XYZ" becomes "AB010XYZ". Such names need at least five
 * characters.
 */
namespace FENVALIX.QJO.Utility
{
    public static class QJOMaterialHelper
    {
        public static string GetMaterial010Name(string matName)
        {
            if (matName.StartsWith("A") || matName.StartsWith("B") || matName.StartsWith("C") || matName.StartsWith("F"))
            {
                var result = matName.Substring(0, 2) + "010" + matName.Substring(5, matName.Length - 5);
                return result;
            }

            return matName;
        }
    }
}
