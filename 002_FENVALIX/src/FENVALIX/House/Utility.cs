/*
 * Parses prefab names such as AA150100200A into a size, a two-letter category and a one-letter
 * subcategory. Each parser catches failures, logs them and returns a zero vector or an empty
 * string.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace FENVALIX.House
{
    public static class Utility
    {
        public const float MM_TO_METER = 0.001f;

        /// <summary>
        /// Extract size from prefab's name, like AA150100200A
        /// </summary>
        public static Vector3 ParseSizeFromString(string stringInfo)
        {
            try
            {
                // The first run of 6 to 9 digits is split into three-digit groups scaled by 0.01,
                // and any leftover one or two digits are ignored. For example, 150100200 gives
                // 1.5, 1.0 and 2.0.
                Match match = Regex.Match(stringInfo, @"([\d]){6,9}");
                Vector3 size = Vector3.one;
                List<float> digitList = new List<float>();
                for (int i = 0; i + 3 <= match.Value.Length; i += 3)
                {
                    float result = float.Parse(match.Value.Substring(i, 3)) * 0.01f;
                    digitList.Add(result);
                }
                // With three groups, the third is the height and the second the depth, so the
                // example yields (1.5, 2.0, 1.0). With two groups, z stays 1. A name with no digit
                // run leaves the list empty, and indexing it throws into the catch.
                size.x = digitList[0];
                if (digitList.Count > 2)
                {
                    size.y = digitList[2];
                    size.z = digitList[1];
                }
                else
                    size.y = digitList[1];
                return size;
            }
            catch (System.Exception e)
            {
                Debug.LogErrorFormat("Unable to parse {0}, with error\n\t{1}", stringInfo, e.Message);
                return Vector3.zero;
            }
        }

        /// <summary>
        /// Extract category from prefab's name, like AA150100200A (AA)
        /// </summary>
        public static string ParseCategoryFromString(string stringInfo)
        {
            try
            {
                // The two letters must sit directly before the digit run, and matching ignores
                // case. With no match, the group value is empty.
                Match match = Regex.Match(stringInfo, @"(?<cat>[A-Z]{2})[\d]{6,9}", RegexOptions.IgnoreCase);
                return match.Groups["cat"].Value;
            }
            catch (System.Exception e)
            {
                Debug.LogErrorFormat("Unable to parse {0}, with error\n\t{1}", stringInfo, e.Message);
                return string.Empty;
            }
        }

        public static string ParseSubCategoryFromString(string stringInfo)
        {
            try
            {
                // Takes the single letter directly after the digit run, such as A in the example
                // name.
                Match match = Regex.Match(stringInfo, @"[\d]{6,9}(?<sub>[A-Z]{1})", RegexOptions.IgnoreCase);
                return match.Groups["sub"].Value;
            }
            catch (System.Exception e)
            {
                Debug.LogErrorFormat("Unable to parse {0}, with error\n\t{1}", stringInfo, e.Message);
                return string.Empty;
            }
        }
    }
}
