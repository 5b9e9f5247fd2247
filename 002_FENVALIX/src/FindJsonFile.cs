using System.IO;
using System.Linq;

/// <summary>
/// House JSON files that QCJsonLoader saved before: Json/House/&lt;house id&gt;/ under the local
/// storage holds one "house*.json" and its "room_*.json" files.
/// </summary>
public class FindJsonFile
{
    private static FindJsonFile _instance;
    public static FindJsonFile instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FindJsonFile();
            }
            return _instance;
        }
    }

    private string HouseFolder(string houseId)
    {
        return FilesPathUtil.GetLocalFilePathInExtendStorage() + "/Json/House/" + houseId;
    }

    /// <summary>
    /// True when the house file of that house is on disk.
    /// </summary>
    public bool FindJson(string houseId)
    {
        if (string.IsNullOrEmpty(houseId) || !Directory.Exists(HouseFolder(houseId)))
        {
            return false;
        }
        return Directory.GetFiles(HouseFolder(houseId), "house*.json").Length > 0;
    }

    public string HouseJson(string houseId)
    {
        return File.ReadAllText(Directory.GetFiles(HouseFolder(houseId), "house*.json")[0]);
    }

    /// <summary>
    /// The room files of the house, ordered by file name.
    /// </summary>
    public string[] RoomJson(string houseId)
    {
        return Directory.GetFiles(HouseFolder(houseId), "room_*.json").OrderBy(p => p).Select(File.ReadAllText).ToArray();
    }
}
