/*
 * Serves slot definitions and thumbnails from one ScriptableObject asset, reached through a lazily
 * loaded static instance. Lookups go through GetSlotDataArray, which maps a category code to one
 * of four serialized arrays; each query then scans that array in order and returns the first entry
 * that matches, so entry order decides which slot wins. The GetAbsolute methods fold a whole array
 * into a single minimum or maximum through HelperGetBestSlotValue. CreateSlotModel turns a chosen
 * SlotData into a model with a fresh id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.House.Temporary
{
	[CreateAssetMenu(fileName = "FakeHouseServer", menuName = "FENVALIX/House/Temporary/FakeServer", order = 100)]
	public class FakeHouseServer : ScriptableObject 
	{
		private static FakeHouseServer _instance;
		/// <summary>
		/// Loads the asset from Resources on first access; if the load returns null, the next
		/// access tries again.
		/// </summary>
		public static FakeHouseServer instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = Resources.Load("FENVALIX/House/Temporary/FakeHouseServer") as FakeHouseServer;
				}

				return _instance;
			}
		}

		public readonly string[] roomType = new string[] {"BedRoom", "BathRoom", "LivingRoom", "Kitchen", "Balcony", "StudyRoom", "Other"};

		[SerializeField]
		private TextAsset windowSlotCsv;
		[SerializeField]
		private TextAsset doorSlotCsv;
		[SerializeField]
		private TextAsset lWindowSlotCsv;
        [SerializeField]
        [HideInInspector]
        private string thumbnailAssetPath;

        [Header("-------------")]
        [SerializeField]
        private Thumbnail[] thumbnails;

        [Header("-------------")]
		[SerializeField]
		private SlotData[] windowSlots;
		[SerializeField]
		private SlotData[] doorSlots;
		[SerializeField]
		private SlotData[] lWindowSlots;
		/// <summary>
		/// Built-in entry for "QD"; as it is the only entry and is marked default,
		/// GetDefaultSlot("QD", string.Empty) returns it.
		/// </summary>
		[SerializeField]
		private SlotData[] wallHoleSlots = new SlotData[] {
			new SlotData() { slotCode = string.Empty, categoryCode = "QD", category = "墙洞", subCategoryCode = string.Empty, subCategory = "墙洞", prefabName = string.Empty, length = new SizeRange(1000, 1, int.MaxValue), width = new SizeRange(1000, 1, int.MaxValue), height = new SizeRange(1000, 1, int.MaxValue), heightToFloor = 1000, @default = true },
		};


		/// <summary>
		/// An unrecognised code returns null, which every caller treats as "nothing found".
		/// </summary>
		private SlotData[] GetSlotDataArray(string catCode)
		{
			switch (catCode)
			{
			case "CK":
				return windowSlots;
			case "ME":
				return doorSlots;
			case "LC":
				return lWindowSlots;
            case "QD":
                return wallHoleSlots;
			}
			return null;
		}


		/// <summary>
		/// Returns the first entry marked default whose subCategoryCode equals subCatCode. An empty
		/// subCatCode matches any default entry, so the earliest default in the array is returned.
		/// </summary>
		public SlotData GetDefaultSlot(string catCode, string subCatCode)
		{
			var slotDatas = GetSlotDataArray(catCode);
			if (slotDatas == null)
				return null;
			for (var i = 0; i < slotDatas.Length; i++)
			{
				if (slotDatas[i].@default == false)
					continue;
				if (slotDatas[i].subCategoryCode == subCatCode || subCatCode == string.Empty)
				{
					return slotDatas[i];
				}
			}
			return null;
		}
		/// <summary>
		/// Overloads differ only in how many dimensions are checked with InRange; each returns the
		/// first entry in array order that passes all checks, or null.
		/// </summary>
		public SlotData GetSuitableSlot(string catCode, string subCatCode, int length)
		{
			var slotDatas = GetSlotDataArray(catCode);
			if (slotDatas == null)
				return null;
			for (var i = 0; i < slotDatas.Length; i++)
			{
				if (slotDatas[i].subCategoryCode == subCatCode &&
					slotDatas[i].length.InRange(length))
				{
					return slotDatas[i];
				}
			}
			return null;
		}
		public SlotData GetSuitableSlot(string catCode, string subCatCode, int length, int height)
		{
			var slotDatas = GetSlotDataArray(catCode);
			if (slotDatas == null)
				return null;
			for (var i = 0; i < slotDatas.Length; i++)
			{
				if (slotDatas[i].subCategoryCode == subCatCode &&
					slotDatas[i].length.InRange(length) &&
					slotDatas[i].height.InRange(height))
				{
					return slotDatas[i];
				}
			}
			return null;
		}
		public SlotData GetSuitableSlot(string catCode, string subCatCode, int length, int width, int height)
		{
			var slotDatas = GetSlotDataArray(catCode);
			if (slotDatas == null)
				return null;
			for (var i = 0; i < slotDatas.Length; i++)
			{
				if (slotDatas[i].subCategoryCode == subCatCode &&
					slotDatas[i].length.InRange(length) &&
					slotDatas[i].width.InRange(width) &&
					slotDatas[i].height.InRange(height))
				{
					return slotDatas[i];
				}
			}
			return null;
		}

		/// <summary>
		/// data must not be null, since its categoryCode is read before anything else; each call
		/// generates a new Guid.
		/// </summary>
		public ASlotModel CreateSlotModel(SlotData data)
		{
			var id = Guid.NewGuid();
			switch (data.categoryCode)
			{
			case "LC":
				// Only "LC" models receive this fixed 200 by 200 size; every other category gets a
				// SlotModel without it.
				var border = 200;
				var size = new Vector2Int(border, border);
				return new LSlotModel(id, data.prefabName, size, data.length.Clone(), data.width.Clone(), data.height.Clone(), data.categoryCode, data.subCategoryCode);
            default:
                return new SlotModel(id, data.prefabName, data.length.Clone(), data.width.Clone(), data.height.Clone(), data.categoryCode, data.subCategoryCode);
			}
		}

		/// <summary>
		/// Results are concatenated in a fixed order: window, door, L window, then wall-hole
		/// entries.
		/// </summary>
		public List<SlotData> GetUniqueSlotData()
		{
			var storeSlotData = FindUniqueData(windowSlots);
			var doorSlotData = FindUniqueData(doorSlots);
			var lWindowSlotData = FindUniqueData(lWindowSlots);
            var holeSlotData = FindUniqueData(wallHoleSlots);
			var combinedList = new List<SlotData>();
			combinedList.AddRange(storeSlotData);
			combinedList.AddRange(doorSlotData);
			combinedList.AddRange(lWindowSlotData);
            combinedList.AddRange(holeSlotData);
			return combinedList;
		}
		/// <summary>
		/// Walks the array in order and compares each entry only against entries already kept, so
		/// earlier entries take precedence; a null array throws.
		/// </summary>
		public List<SlotData> FindUniqueData(SlotData[] dataToSearch)
		{
		
			var newList = new List<SlotData>();
			for(int i = 0; i<dataToSearch.Length; i++)
			{
				if(!newList.Exists(x => x.categoryCode == dataToSearch[i].category) && !newList.Exists(x => x.subCategoryCode == dataToSearch[i].subCategoryCode))
				{
					newList.Add(dataToSearch[i]);
				}
			}
			return newList;
		}



		public int GetAbsoluteSlotLengthMin(string catCode, string subCatCode)
		{
			// Starts at int.MaxValue, so a category or subcategory with no matching entry yields
			// int.MaxValue; the Max variants likewise yield int.MinValue.
			return HelperGetBestSlotValue(catCode, subCatCode, int.MaxValue, (slotData, result) => slotData.length.min < result, slotData => slotData.length.min);
		}
		public int GetAbsoluteSlotLengthMax(string catCode, string subCatCode)
		{
			return HelperGetBestSlotValue(catCode, subCatCode, int.MinValue, (slotData, result) => slotData.length.max > result, slotData => slotData.length.max);
		}
		public int GetAbsoluteSlotWidthMin(string catCode, string subCatCode)
		{
			return HelperGetBestSlotValue(catCode, subCatCode, int.MaxValue, (slotData, result) => slotData.width.min < result, slotData => slotData.width.min);
		}
		public int GetAbsoluteSlotWidthMax(string catCode, string subCatCode)
		{
			return HelperGetBestSlotValue(catCode, subCatCode, int.MinValue, (slotData, result) => slotData.width.max > result, slotData => slotData.width.max);
		}
		public int GetAbsoluteSlotHeightMin(string catCode, string subCatCode)
		{
			return HelperGetBestSlotValue(catCode, subCatCode, int.MaxValue, (slotData, result) => slotData.height.min < result, slotData => slotData.height.min);
		}
		public int GetAbsoluteSlotHeightMax(string catCode, string subCatCode)
		{
			return HelperGetBestSlotValue(catCode, subCatCode, int.MinValue, (slotData, result) => slotData.height.max > result, slotData => slotData.height.max);
		}

		/// <summary>
		/// Each matching entry replaces result when FuncPassCondition holds against the current
		/// best. For example, length minimums 600, 400 and 800 give MaxValue→600, 600→400, and 800
		/// is skipped, so the result is 400.
		/// </summary>
		private int HelperGetBestSlotValue(string catCode, string subCatCode, int defaultValue, Func<SlotData, int, bool> FuncPassCondition, Func<SlotData, int> FuncGetValue)
		{
			var slotDatas = GetSlotDataArray(catCode);
			if (slotDatas == null)
				return defaultValue;
			var result = defaultValue;
			for (var i = 0; i < slotDatas.Length; i++)
			{
				// Only entries whose subCategoryCode equals subCatCode are considered; the
				// comparison is exact, so an empty code matches only empty codes.
				if (slotDatas[i].subCategoryCode == subCatCode &&
					FuncPassCondition(slotDatas[i], result))
				{
					result = FuncGetValue(slotDatas[i]);
				}
			}
			return result;
		}

        /// <summary>
        /// Requires both codes to match; returns the first thumbnail found in array order, or null
        /// if none matches.
        /// </summary>
        public Texture GetThumbnail(string categoryCode, string subCategoryCode)
        {
            for (int i = 0; i<thumbnails.Length; i++)
            {
                if(thumbnails[i].categoryCode == categoryCode && thumbnails[i].subCategoryCode == subCategoryCode)
                {
                    return thumbnails[i].texture;
                }
            }
            return null;
        }
	}
}
