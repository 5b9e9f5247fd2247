/*
 * Shared constants, material helpers and highlight colours for house objects. Code-type strings,
 * default wall height and thickness, and a default width range are exposed as constants. The
 * white, black and selected-wall materials come from one static cache, so each colour maps to a
 * single shared Material. The invisible material is loaded from Resources on every access instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.House
{
    public class HouseConstant
    {
        public const string RESIZE_FIX_SUFFIX = "F";
        public const string RESIZE_LENGTH_SUFFIX = "L";
        public const string RESIZE_WIDTH_SUFFIX = "W";
        public const string RESIZE_JOINT_SUFFIX = "J";

        public const float DEFAULT_WALL_HEIGHT = 2.8f;
        public const float DEFAULT_WALL_THICKNESS = 0.2f;

        public const string SLOT_CAT_TYPE_WINDOW = "CK";
        public const string SLOT_CAT_TYPE_LWINDOW = "LC";
        public const string SLOT_CAT_TYPE_DOOR = "ME";
        public const string SLOT_CAT_TYPE_WALLHOLE = "QD";

        public const string SLOT_SUB_CAT_TYPE_ANY = "";
        public const string SLOT_SUB_CAT_TYPE_A = "A";
        public const string SLOT_SUB_CAT_TYPE_B = "B";
        public const string SLOT_SUB_CAT_TYPE_C = "C";
        public const string SLOT_SUB_CAT_TYPE_D = "D";
        public const string SLOT_SUB_CAT_TYPE_E = "E";
        public const string SLOT_SUB_CAT_TYPE_F = "F";
        public const string SLOT_SUB_CAT_TYPE_G = "G";

        public static readonly Guid INVALID_GUID = Guid.Empty;
        /// <summary>
        /// Fields in order are value 240, min 10, max 1005; InRange on this range accepts 10
        /// through 1005 inclusive, so 240 passes and 9 fails.
        /// </summary>
        public static readonly SizeRange SizeRangeDefaultWidth = new SizeRange(240, 10, 1005);

        /// <summary>
        /// Each read goes through GetDefaultMaterial, so repeated reads return the same cached
        /// instance rather than a new Material.
        /// </summary>
        public static Material DEFAULT_MATERIAL
        {
            get { return GetDefaultMaterial(Color.white); }
        }

        public static Material DEFAULT_BLACK_MATERIAL
        {
            get { return GetDefaultMaterial(Color.black); }
        }

        public static Material WALL_SELECTED_MATERIAL
        {
            get { return GetDefaultMaterial(Color.blue); }
        }

        public static Material INVISIBLE_MATERIAL
        {
            // Not cached: each read calls Resources.Load again, and the "as" cast yields null if
            // the asset is missing or is not a Material.
            get { return Resources.Load("FENVALIX/House/Materials/Invisible") as Material; }
        }

        /// <summary>
        /// Creates a Standard-shader material for a colour on first request, stores it, and returns
        /// the stored one from then on. Keys match only on exact Color equality.
        /// </summary>
        private static Material GetDefaultMaterial(Color color)
        {
            if (_defaultMaterial.ContainsKey(color) == false)
            {
                Material defaultMaterial = new Material(Resources.Load<Shader>("Standard"));
                defaultMaterial.color = color;
                _defaultMaterial.Add(color, defaultMaterial);
            }

            return _defaultMaterial[color];
        }

        /// <summary>
        /// Static, so cached materials live as long as the type. Every caller shares them, and
        /// changing one changes it everywhere it is used.
        /// </summary>
        private static Dictionary<Color, Material> _defaultMaterial = new Dictionary<Color, Material>();
    }

    public class HouseHighlightColors
    {
        /// <summary>
        /// Several entries share a colour: opening, floor and ceiling are all cyan, and valid and
        /// selected are both green.
        /// </summary>
        public static readonly Color DEFAULT = Color.white;
        public static readonly Color OPENING_COLOR = Color.cyan;
        public static readonly Color FURNITURE_COLOR = Color.yellow;

        public static readonly Color FLOOR_COLOR = Color.cyan;
        public static readonly Color CEILING_COLOR = Color.cyan;

        public static readonly Color VALID_COLOR = Color.green;
        public static readonly Color INVALID_COLOR = Color.red;

        public static readonly Color SELECTED_COLOR = Color.green;
    }
}
