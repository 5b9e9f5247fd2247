using UnityEngine;

using FENVALIX.House;

namespace FENVALIX.Renovation.Temporary
{
    /**
     * Container that serves as a replacement for the server yet to be completed in time.
     */
    [CreateAssetMenu(fileName = "FakeRenovationServer", menuName = "FENVALIX/Renovation/Temporary/FakeServer", order = 100)]
    public class FakeRenovationServer : ScriptableObject
    {
        [SerializeField] private TextAsset slotTableCsv;
        [Header("-------------")]
        [SerializeField] public FakeSlotByCategory[] slotTableSlots;

        private static FakeRenovationServer _instance = null;
        /// <summary>
        /// Loaded from Resources on first access. If the asset is absent, this stays null and the
        /// load is retried on every access.
        /// </summary>
        public static FakeRenovationServer instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Resources.Load("FENVALIX/Renovation/Temporary/FakeRenovationServer") as FakeRenovationServer;
                }

                return _instance;
            }
        }

        #region PUBLIC_METHODS
        /// <summary>
        /// Returns the first isDefault entry found under a matching category and sub-category, or
        /// null if there is none. Repeated codes are searched in table order, and later ones are
        /// reached only when earlier ones have no default.
        /// </summary>
        private FakeSlotInfo GetDefaultSlotInfo(string categoryCode, string subCategoryCode)
        {
            for (int i = 0; i < slotTableSlots.Length; i++)
            {
                if (slotTableSlots[i].categoryCode != categoryCode)
                {
                    continue;
                }

                for (int j = 0; j < slotTableSlots[i].fakeSlots.Length; j++)
                {
                    FakeSlotBySubCategory fakeSlotSub = slotTableSlots[i].fakeSlots[j];

                    if (fakeSlotSub.subCategoryCode != subCategoryCode)
                    {
                        continue;
                    }

                    // Fetch the default slot info based on sub category
                    for (int k = 0; k < fakeSlotSub.fakeSlotInfo.Length; k++)
                    {
                        if (fakeSlotSub.fakeSlotInfo[k].isDefault)
                        {
                            return fakeSlotSub.fakeSlotInfo[k];
                        }
                    }
                }
            }

            return null;
        }

        /*
         * Method to return the default slot code based on the provided category and sub category code.
         * @param categoryCode (string) - Slot category code, e.g. BZ (Cabinet/Bench/Island)
         * @param subCategoryCode (string) - Slot sub category code, e.g. TC (Two-compartment cabinet)
         * @return slotCode (string) - The default slot code, will be return as empty string if not found in the current fake server data.
         */
        public string GetDefaultSlotCode(string categoryCode, string subCategoryCode)
        {
            var defaultSlotInfo = GetDefaultSlotInfo(categoryCode, subCategoryCode);

            if(defaultSlotInfo == null)
            {
                return string.Empty;
            }

            return defaultSlotInfo.slotCode;

        }

        /*
         * Method to return the default size based on the provided category and sub category code.
         * @param categoryCode (string) - Slot category code, e.g. BZ (Cabinet/Bench/Island)
         * @param subCategoryCode (string) - Slot sub category code, e.g. TC (Two-compartment cabinet)
         * @return size (Vector3Int) - The size which has unit of mm in integer form, can be return as value 0 if 
         *          the provided category and sub category code do not exist in the current fake server data.
         */
        public Vector3Int GetDefaultSize(string categoryCode, string subCategoryCode)
        {
            var defaultSlotInfo = GetDefaultSlotInfo(categoryCode, subCategoryCode);

            if (defaultSlotInfo == null)
            {
                return Vector3Int.zero;
            }

            // Axis mapping is x = length, y = height, z = width, each taken from the SizeRange
            // value.
            return new Vector3Int()
            {
                x = defaultSlotInfo.length.value, 
                y = defaultSlotInfo.height.value, 
                z = defaultSlotInfo.width.value
            };
        }

        /*
         * Method to return the allowed attach types based on the provided category and sub category code.
         * @param categoryCode (string) - Slot category code, e.g. BZ (Cabinet/Bench/Island)
         * @param subCategoryCode (string) - Slot sub category code, e.g. TC (Two-compartment cabinet)
         * @return attachTypes (uint[]) - The array of attach types based on the given sub category in uint (index) form.
         *          The index's numeric value(s) also indicates the capacity of the cabinet, if it is added with the slot category CA.
         *          Can be value null if the provided category and sub category code do not exist in the current fake server data.
         * 
         *          @remarks:
         *          - If the slot category is CA, the array will only contain ONE element, and will be the amount of drawers that the cabinet possesed.
         *          - Other slot category CD, IS, and BZ will have a list of allowed attach types.
         */
        public uint[] GetAttachTypes(string categoryCode, string subCategoryCode)
        {
            var defaultSlotInfo = GetDefaultSlotInfo(categoryCode, subCategoryCode);

            if (defaultSlotInfo == null)
            {
                return null;
            }

            // Returns the stored array itself, not a copy, so changes by the caller affect the
            // asset.
            return defaultSlotInfo.attachType;
        }
        #endregion
    }

    [System.Serializable]
    public class FakeSlotByCategory
    {
        public string category;
        public string categoryCode;
        public FakeSlotBySubCategory[] fakeSlots;
    }

    [System.Serializable]
    public class FakeSlotBySubCategory
    {
        public string subCategory;
        public string subCategoryCode;
        public FakeSlotInfo[] fakeSlotInfo;
    }

    /// <summary>
    /// One slot variant. Lookups only ever use the first entry per sub-category that has isDefault
    /// set.
    /// </summary>
    [System.Serializable]
    public class FakeSlotInfo
    {
        public string slotCode;
        public SizeRange length;
        public SizeRange width;
        public SizeRange height;
        public float heightToFloor;
        public bool isDefault;
        public uint[] attachType;
        public uint[] spaceType;
    }
}
