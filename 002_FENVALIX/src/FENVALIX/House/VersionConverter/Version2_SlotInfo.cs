/*
 * Lazily loaded Resources asset that turns a set of slot CSV tables into size data. On first use
 * of instance, Init builds one CSVReader per CSV and stores the default-row size of each
 * cat/sub-cat pair in metres. GetOriginSize looks those sizes up, and returns zero when a pair has
 * none. GetSizeRange3D scans every row of every CSV for a full slot code and returns
 * default/min/max ranges in millimetres, or Dummy when no row matches. Both paths substitute a
 * default width when the width is zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FENVALIX.Common;

namespace FENVALIX.House.VersionConverter
{
    public class Version2_SlotInfo : ScriptableObject
    {
        private const string DataResourceFileName = "Version 2 Slot Info";
        private const string HeaderCatCode = "Cat Code";
        private const string HeaderSubCatCode = "Sub-Cat Code";
        private const string HeaderSlotCode = "Slot Code";
        private const string HeaderLength = "Length（mm）";
        private const string HeaderWidth = "Width       （mm）";
        private const string HeaderHeight = "Height  （mm）";
        private const string HeaderDefault = "Default";

        /// <summary>
        /// Cached asset, set on the first read of instance and returned on every later read.
        /// </summary>
        private static Version2_SlotInfo _instance;

        [SerializeField] TextAsset[] slotCSVs;

        /// <summary>
        /// Same length and index order as slotCSVs; built by Init.
        /// </summary>
        CSVReader[] readers;
        /// <summary>
        /// Keyed by cat code followed by sub-cat code; values are (length, height, width) in
        /// metres.
        /// </summary>
        Dictionary<string, Vector3> originSize = new Dictionary<string, Vector3>();
        public static readonly SizeRange SizeRangeZero = new SizeRange(0, 0, 0);
        /// <summary>
        /// Width fallback read as default 240, min 10, max 1005, in the value/min/max order
        /// GetSizeRange uses.
        /// </summary>
        public static readonly SizeRange SizeRangeDefaultWidth = new SizeRange(240, 10, 1005);
        /// <summary>
        /// Returned when no row matches a full slot code: length and height fixed at 1000, width
        /// the default width range.
        /// </summary>
        public static readonly SizeRange3D Dummy = new SizeRange3D() { length = new SizeRange(1000, 1000, 1000), width = SizeRangeDefaultWidth, height = new SizeRange(1000, 1000, 1000) };

        public struct SizeRange3D
        {
            public SizeRange length;
            public SizeRange width;
            public SizeRange height;
        }

        public static Version2_SlotInfo instance
        {
            get
            {
                // Init runs only when the asset is first loaded, so the readers and the size map
                // are built once.
                if (_instance == null)
                {
                    _instance = Resources.Load<Version2_SlotInfo>(DataResourceFileName);
                    _instance.Init();
                }
                return _instance;
            }
        }

        void Init()
        {
            readers = new CSVReader[slotCSVs.Length];
            for (int i = 0; i < slotCSVs.Length; i++)
            {
                readers[i] = new CSVReader(slotCSVs[i].text, null);
            }
            // These column indices come from the first CSV only and are reused for every CSV, so
            // all CSVs must share that column layout; only Default is looked up per CSV.
            int headerCatCode = readers[0].GetColumnIndex(HeaderCatCode);
            int headerSubCatCode = readers[0].GetColumnIndex(HeaderSubCatCode);
            int headerLength = readers[0].GetColumnIndex(HeaderLength);
            int headerWidth = readers[0].GetColumnIndex(HeaderWidth);
            int headerHeight = readers[0].GetColumnIndex(HeaderHeight);

            for (int i = 0; i < slotCSVs.Length; i++)
            {
                int headerDefault = readers[i].GetColumnIndex(HeaderDefault);
                // Row 0 holds the headers, so data rows start at 1.
                for (int j = 1; j < readers[i].RowCount; j++)
                {
                    // A row with no Default value counts as "N"; only an exact "Y" enters the map.
                    string isDefault = readers[i].GetValue<string>(j, headerDefault, "N");
                    if (isDefault == "Y")
                    {
                        string slotCatCode = readers[i].GetValue(j, headerCatCode, string.Empty);
                        string slotSubCatCode = readers[i].GetValue(j, headerSubCatCode, string.Empty);
                        Vector3 size = GetSize(headerLength, headerWidth, headerHeight, readers[i].GetRow(j));
                        // Dictionary.Add throws on a repeated key, so two default rows with the
                        // same cat and sub-cat codes stop Init with an exception.
                        originSize.Add(slotCatCode + slotSubCatCode, size);
                    }
                }
            }
        }

        public Vector3 GetOriginSize(string slotCatCode, string slotSubCatCode)
        {
            string key = slotCatCode + slotSubCatCode;
            if (!originSize.ContainsKey(key))
            {
                return Vector3.zero;
            }
            return originSize[key];
        }

        public SizeRange3D GetSizeRange3D(string fullSlotCode)
        {
            // Indices are again taken from the first CSV's header and recomputed on every call.
            int headerSlotCode = readers[0].GetColumnIndex(HeaderSlotCode);
            int headerCatCode = readers[0].GetColumnIndex(HeaderCatCode);
            int headerSubCatCode = readers[0].GetColumnIndex(HeaderSubCatCode);
            int headerLength = readers[0].GetColumnIndex(HeaderLength);
            int headerWidth = readers[0].GetColumnIndex(HeaderWidth);
            int headerHeight = readers[0].GetColumnIndex(HeaderHeight);

            for (int i = 0; i < readers.Length; i++)
            {
                for (int j = 1; j < readers[i].RowCount; j++)
                {
                    string[] record = readers[i].GetRow(j);
                    string slotCode = record[headerSlotCode];
                    string slotCatCode = record[headerCatCode];
                    string slotSubCatCode = record[headerSubCatCode];
                    // The code is compared as cat + slot + sub-cat, e.g. "K" + "01" + "A" =
                    // "K01A". This differs from the cat + sub-cat key of originSize, and the first
                    // matching row across the readers wins.
                    if ((slotCatCode + slotCode + slotSubCatCode).Equals(fullSlotCode))
                    {
                        return GetSizeRange3D(headerLength, headerWidth, headerHeight, record);
                    }
                }
            }
            return Dummy;
        }

        /// <summary>
        /// Each dimension spans three adjacent columns starting at its header, read in default, min,
        /// max order; a cell that does not parse becomes 0.
        /// </summary>
        SizeRange GetSizeRange(int startHeaderIndex, string[] record)
        {
            int.TryParse(record[startHeaderIndex], out int value);
            int.TryParse(record[startHeaderIndex + 1], out int min);
            int.TryParse(record[startHeaderIndex + 2], out int max);
            return new SizeRange(value, min, max);
        }

        SizeRange3D GetSizeRange3D(int lengthHeaderIndex, int widthHeaderIndex, int heightHeaderIndex, string[] record)
        {
            SizeRange3D sizeRange;
            sizeRange.length = GetSizeRange(lengthHeaderIndex, record);
            sizeRange.width = GetSizeRange(widthHeaderIndex, record);
            sizeRange.height = GetSizeRange(heightHeaderIndex, record);

            // A width range equal to SizeRangeZero is replaced by SizeRangeDefaultWidth.
            if (sizeRange.width.CompareTo(SizeRangeZero) == 0)
            {
                sizeRange.width = SizeRangeDefaultWidth;
            }

            return sizeRange;
        }

        Vector3 GetSize(int lengthHeaderIndex, int widthHeaderIndex, int heightHeaderIndex, string[] record)
        {
            // Only the first (default) column of each dimension is read, and an unparsable cell
            // stays 0. For example, length 600, blank width and height 720 give (600, 720, 240)
            // times Utility.MM_TO_METER, with x = length, y = height and z = width.
            int.TryParse(record[lengthHeaderIndex], out int length);
            int.TryParse(record[heightHeaderIndex], out int height);
            int.TryParse(record[widthHeaderIndex], out int width);

            if (width == 0)
            {
                width = SizeRangeDefaultWidth.value;
            }

            return new Vector3(length, height, width) * Utility.MM_TO_METER;
        }
    }
}
