using System;

namespace FENVALIX.House.Temporary
{
    /// <summary>
    /// One row of the slot tables: codes and names of the category and sub-category, the prefab,
    /// the size ranges in millimetres and whether it is the default of its sub-category.
    /// </summary>
    [Serializable]
    public class SlotData
    {
        public string slotCode;
        public string categoryCode;
        public string category;
        public string subCategoryCode;
        public string subCategory;
        public string prefabName;
        public SizeRange length;
        public SizeRange width;
        public SizeRange height;
        public int heightToFloor;
        public bool @default;
    }
}
