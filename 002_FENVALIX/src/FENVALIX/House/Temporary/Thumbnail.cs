using System;
using UnityEngine;

namespace FENVALIX.House.Temporary
{
    /// <summary>
    /// Picture shown for a slot category and sub-category.
    /// </summary>
    [Serializable]
    public class Thumbnail
    {
        public string categoryCode;
        public string subCategoryCode;
        public Texture texture;
    }
}
