/*
 * Maps slot sizes to a default QJO id and room types to default floor, ceiling and wall material
 * names. It loads two CSV resources into static dictionaries on first use. GetDefaultQJOName asks
 * FakeHouseServer for a matching slot, builds a key from that slot's codes and reads the QJO id.
 * GetDefaultMaterialName reads the row for a room type and picks the column for the surface. Both
 * return an empty string when nothing matches, and RenoObjectsHelper then builds no reno object.
 */
using System.Collections.Generic;
using UnityEngine;
using FENVALIX.House.Temporary;
using FENVALIX.Common;

namespace FENVALIX.Renovation.Utility
{
    public static class RenoDefaultQJOHelper
    {
        /// <summary>
        /// Keyed by the CSV "SlotID" column, which must hold the category code, slot code and sub
        /// category code joined with no separator.
        /// </summary>
        private static Dictionary<string, QJOValue> qjoTable;
        /// <summary>
        /// Keyed by the CSV "RoomType" column; lookups are case-sensitive.
        /// </summary>
        private static Dictionary<string, MaterialValue> materialTable;

        public static string GetDefaultQJOName(string catCode, string subCatCode, int slotLength, int slotWidth, int slotHeight)
        {
            // QD doesnt have default prefabs to serve as those in QJOs list
            if (catCode == "QD")
            {
                // Returns before the tables are loaded, so a "QD" request never reads the
                // resources.
                return string.Empty;
            }

            InitialiseTable();

            // Since Non-cuboid slot does not have an explicit Width, a null will be given instead.
            // Thereby, the "default attempt" to find suitable slot will be bypassed.
            SlotData slot = null;
            // A width of 0 selects the overloads without width: length only when height is also 0,
            // and length and height otherwise. Any nonzero width uses the three-size overload.
            if (slotWidth == 0)
            {
                if (slotHeight == 0)
                {
                    slot = FakeHouseServer.instance.GetSuitableSlot(catCode, subCatCode, slotLength);
                }
                else
                {
                    slot = FakeHouseServer.instance.GetSuitableSlot(catCode, subCatCode, slotLength, slotHeight);
                }
            }
            else
            {
                slot = FakeHouseServer.instance.GetSuitableSlot(catCode, subCatCode, slotLength, slotWidth, slotHeight);
            }

            // Try again with suitable slot finding function without default serving
            if (slot == null)
            {
                // On a null result the length-and-height overload is tried, whatever the width
                // was.
                slot = FakeHouseServer.instance.GetSuitableSlot(catCode, subCatCode, slotLength, slotHeight);
            }

            if (slot != null)
            {
                // For example, categoryCode "BZ", slotCode "S1" and subCategoryCode "TC" give the
                // key "BZS1TC".
                string slotLookupKey = slot.categoryCode + slot.slotCode + slot.subCategoryCode;
                if (qjoTable.ContainsKey(slotLookupKey))
                {
                    return qjoTable[slotLookupKey].qjoId;
                }
            }

            // Debug.isDebugBuild is true in the editor and in development builds, so other builds
            // return the empty string without a log.
            if (Debug.isDebugBuild)
            {
                Debug.Log("Unable to find default QJO for slot::" + catCode + subCatCode + " L:" + slotLength + " W:" + slotWidth + " H:" + slotHeight);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns empty for a null or empty room type, a room type absent from the table, or a
        /// surface other than floor, ceiling or wall; the surface match ignores case.
        /// </summary>
        public static string GetDefaultMaterialName(string roomType, string surfaceName)
        {
            // Preset
            if (!string.IsNullOrEmpty(roomType))
            {
                InitialiseTable();

                if (materialTable.ContainsKey(roomType))
                {
                    var matValue = materialTable[roomType];
                    switch (surfaceName.ToLower())
                    {
                        case "floor":
                            return matValue.floorMatName;
                        case "ceiling":
                            return matValue.ceilingMatName;
                        case "wall":
                            return matValue.wallMatName;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Each table has its own null check, so a later call fills whichever one is still missing.
        /// Both resources must exist, since csv.text is read without a null check.
        /// </summary>
        private static void InitialiseTable()
        {
            if (qjoTable == null)
            {
                TextAsset csv = Resources.Load<TextAsset>("RenoDefaultQJOs");
                ConvertQJOsCSVToTable(csv, out qjoTable);
            }
            if (materialTable == null)
            {
                TextAsset csv = Resources.Load<TextAsset>("RenoDefaultMaterials");
                ConvertMaterialsCSVToTable(csv, out materialTable);
            }
        }

        private static void ConvertQJOsCSVToTable (TextAsset csv, out Dictionary<string, QJOValue> table)
        {
            table = new Dictionary<string, QJOValue>();
            CSVReader reader = new CSVReader(csv.text);

            // Column indexes are found once by header name and reused for every row.
            int slotIdColIdx = reader.GetColumnIndex("SlotID");
            int qjoIdColIdx = reader.GetColumnIndex("QJO ID");
            for (int rowIdx = 0; rowIdx < reader.RowCount; rowIdx++)
            {
                string[] rowValue = reader.GetRow(rowIdx);
                // Dictionary.Add throws on a repeated SlotID, so every row's key must be unique.
                table.Add(rowValue[slotIdColIdx], new QJOValue()
                {
                    slotId = rowValue[slotIdColIdx],
                    qjoId = rowValue[qjoIdColIdx]
                });
            }
        }

        private static void ConvertMaterialsCSVToTable(TextAsset csv, out Dictionary<string, MaterialValue> table)
        {
            table = new Dictionary<string, MaterialValue>();
            CSVReader reader = new CSVReader(csv.text);

            int roomTypeColIdx = reader.GetColumnIndex("RoomType");
            int wallColIdx = reader.GetColumnIndex("Wall");
            int ceilingColIdx = reader.GetColumnIndex("Ceiling");
            int floorColIdx = reader.GetColumnIndex("Floor");

            for (int rowIdx = 0; rowIdx < reader.RowCount; rowIdx++)
            {
                string[] rowValue = reader.GetRow(rowIdx);
                string roomType = rowValue[roomTypeColIdx];
                // A repeated RoomType row throws here in the same way.
                table.Add(roomType, new MaterialValue()
                {
                    roomType = roomType,
                    wallMatName = rowValue[wallColIdx],
                    ceilingMatName = rowValue[ceilingColIdx],
                    floorMatName = rowValue[floorColIdx]
                });
            }
        }

        private class QJOValue
        {
            public string slotId;
            public string qjoId;
        }

        private class MaterialValue
        {
            public string roomType;
            public string wallMatName;
            public string ceilingMatName;
            public string floorMatName;
        }
    }
}
