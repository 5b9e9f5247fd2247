/*
 * Reads a house JSON document and queues one JSON load for each entry under
 * house_data.floorplan_room_list, after dispatching "houseload_loading". Each entry becomes a file
 * URL inside the given path.
 */
using LitJson;
using RALNOZA.Core.Manager;
public class AnalysisHouseJsonVO : TSingleton<AnalysisHouseJsonVO> {
    public void Analysis(string jsonstr,string pathUrl)
    {
	        QCMessageManager.instance.Dispatch ("houseload_loading");
        DebugConsole.Log(jsonstr);
        JsonData jsonData = JsonMapper.ToObject<JsonData>(jsonstr);
        DebugConsole.Log(jsonData["house_data"]);
        if (jsonData["house_data"]["floorplan_room_list"] != null)
        {
            for (int i = 0; i < jsonData["house_data"]["floorplan_room_list"].Count; i++){
                  // Each list entry is turned into text with ToString, and its URL is added to the
                  // QCJsonLoader queue in list order.
                  string url=AppendUrl(jsonData["house_data"]["floorplan_room_list"][i].ToString(), pathUrl);
                    QCJsonLoader.instance.Add(new QCJsonLoaderRequest(url,QCResourceType.AssetType.JSON));

			}
		}

    }
    public string AppendUrl(string str,string urlPath)
    {
	        // No separator is inserted, so urlPath must end with one. For example, entry "3" with
	        // path "houses/a/" gives "houses/a/room_3.json".
	        str = urlPath + "room_" + str + ".json";
        return str;
    }
}
