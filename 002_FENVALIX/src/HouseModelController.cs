using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// State of the 3D home viewer: the QCHomeUI sub-page in front, the current StateID, and which
/// house is in the scene (the sample "Qi" house, the user's own house or a house being looked at).
/// </summary>
public class HouseModelController
{
    /// <summary>
    /// Resources folder of the sample house: its house file and its room files.
    /// </summary>
    private const string QI_MODEL_FOLDER = "Json";

    private static HouseModelController _instance;
    public static HouseModelController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HouseModelController();
            }
            return _instance;
        }
    }

    public QCHomeUIPage pageName { get; set; }

    public StateID statid { get; set; }

    /// <summary>
    /// The state the demo flow came from, kept across page changes.
    /// </summary>
    public StateID dataStateId { get; set; }

    /// <summary>
    /// Centre of the room the camera went into last.
    /// </summary>
    public Vector3 roomCenter { get; set; }

    /// <summary>
    /// Roaming is walking inside the house: every *_Indoor state.
    /// </summary>
    public bool IsRoamingState(StateID? state = null)
    {
        StateID id = state ?? statid;
        return id.ToString().EndsWith("_Indoor");
    }

    public bool IsRoamingInMyHoume()
    {
        return statid == StateID.QCHomeUIMyHomePage_Indoor;
    }

    /// <summary>
    /// Shows the sample house. netData, when given, is the camera pose sent by the inviter of a
    /// walkthrough, applied by the Player camera.
    /// </summary>
    public void LoadQiModel(MonoBehaviour page, string netData = null)
    {
        TextAsset[] files = Resources.LoadAll<TextAsset>(QI_MODEL_FOLDER);
        if (files.Length == 0)
        {
            Debug.LogError("No sample house in Resources/" + QI_MODEL_FOLDER);
            return;
        }
        if (netData != null && HouseCameraManager.instance.cameraManager.ContainsKey("Player"))
        {
            HouseCameraManager.instance.cameraManager["Player"].Netdata = netData;
        }
        ShowHouse(files[0].text, files.Skip(1).Select(f => f.text).ToArray());
    }

    /// <summary>
    /// Shows the user's own house from the files QCJsonLoader downloaded: the house file first,
    /// then its rooms.
    /// </summary>
    public void LoadMyModel(List<string> jsons, MonoBehaviour page)
    {
        ShowHouse(jsons[0], jsons.Skip(1).ToArray());
    }

    /// <summary>
    /// Shows a house the user looks at, from its saved files.
    /// </summary>
    public void Look4DModel(string houseJson, string[] roomJsons, MonoBehaviour page)
    {
        ShowHouse(houseJson, roomJsons);
    }

    /// <summary>
    /// Shows a house the user looks at in the my-home view, from its saved files.
    /// </summary>
    public void Look4DtoMyModel(string houseJson, string[] roomJsons, MonoBehaviour page)
    {
        ShowHouse(houseJson, roomJsons);
    }

    /// <summary>
    /// Converts to the current house version when needed, builds the house and, once it stands,
    /// puts the Player camera back over it.
    /// </summary>
    private void ShowHouse(string houseJson, string[] roomJsons)
    {
        new HouseViewManager().ShowView(new HouseViewVO(houseJson, null, OnHouseShown, roomJsons));
    }

    /// <summary>
    /// QCHouseToolProxy writes a 4D load's state as its _AerialView variant without entering it;
    /// once that house stands, the camera flies to the aerial view of the state's page, which
    /// enters the state and shows the page.
    /// </summary>
    private void OnHouseShown()
    {
        if (!HouseCameraManager.instance.cameraManager.ContainsKey("Player"))
        {
            return;
        }
        HouseCameraController camera = HouseCameraManager.instance.cameraManager["Player"];
        camera.InitCamera();
        string page = statid.ToString().Replace("_AerialView", string.Empty);
        if (page != statid.ToString() && pageName != null && pageName.name.Replace("(Clone)", string.Empty) != page)
        {
            pageName = pageName.transform.parent.Find(page + "(Clone)").GetComponent<QCHomeUIPage>();
            camera.OnGoToAerialView(false);
        }
    }
}
