/*
 * Test driver for loading houses. Start initializes HouseDataManager, and three on-screen buttons
 * each pass a Resources path to LoadQiModel. LoadQiModel takes the first asset there, converts it
 * to version 3 when its version differs, and loads the first resulting JSON. The load callback
 * gathers room GameObjects into HouseManager and applies default renovation. Pressing Q logs area
 * totals and bounds, and OnPointers logs the ceiling under a press.
 */
using System.Collections.Generic;
using UnityEngine;
using FENVALIX.House;
using FENVALIX.Renovation;
using FENVALIX.House.VersionConverter;

public class LoadModel : MonoBehaviour
{
    public Camera cam;//鐩告満
    private RaycastHit hit;
    // Start is called before the first frame update
    void Start()
    {
        HouseDataManager.instance.Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        // Q dumps the three area totals and the bounds from HouseHelper. GetBounds is called anew
        // for each value logged.
        if (Input.GetKeyUp(KeyCode.Q))
        {
            Debug.Log(HouseHelper.GetTotalAreaInnerSize());
            Debug.Log(HouseHelper.GetTotalAreaMiddleSize());
            Debug.Log(HouseHelper.GetTotalAreaOuterSize());

            Debug.Log(HouseHelper.GetBounds().center);
            Debug.Log(HouseHelper.GetBounds().extents);
            Debug.Log(HouseHelper.GetBounds().max);
            Debug.Log(HouseHelper.GetBounds().min);
            Debug.Log(HouseHelper.GetBounds().size);
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
        }
        if (Input.GetMouseButtonDown(0))
        { 
        }
    }

    public void OnPointers(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // The press raycast's world hit point goes through XZToVector2 before the ceiling lookup.
        UnityEngine.Vector2 tmp = eventData.pointerPressRaycast.worldPosition.XZToVector2();

        var c = HouseHelper.GetCeilingFromLocation(tmp);

        Debug.Log(c.GetView<CeilingView>().name);
    }

    private void OnGUI()
    {
        // Each button is 100 by 100 pixels, stacked down the left edge, and passes its own
        // Resources path to LoadQiModel.
        if (GUI.Button(new Rect(0, 0, 100, 100), "默认户型"))
        {
            LoadQiModel("Json");
        }
        if (GUI.Button(new Rect(0, 100, 100, 100), "户型1"))
        {
            LoadQiModel("Json1");
        }
        if (GUI.Button(new Rect(0, 200, 100, 100), "户型2"))
        {
            LoadQiModel("Json2");
        }

    }

    public void LoadQiModel(string jsonPath)
    {
        string fromText = null;
        List<string> toText = new List<string>();
        var files = Resources.LoadAll(jsonPath);
        for (int i = 0; i< files.Length; i++)
        {
            // The first loaded asset is the text whose version is checked. The remaining ones are
            // handed to ConvertVersion as extra inputs.
            if(i ==0)
            {
                fromText = files[i].ToString();
            }
            else
            {
                toText.Add(files[i].ToString());
            }
        }
        List<string> jsons;
        int target = 3;
        int fromVersion = VersionConverter.ExtractVersion(fromText);
        // Only a version other than 3 goes through ConvertVersion. Either way, only jsons[0] is
        // loaded.
        if (fromVersion != target)
        {
            jsons = VersionConverter.ConvertVersion(fromVersion, target, fromText, toText.ToArray());
        }
        else
        {
            jsons = new List<string> { fromText };
        }

        HouseDataManager.instance.LoadIntoTheScene(this, jsons[0], null, null);
        // Removing before adding keeps a single OnHouseLoaded subscription however many times a
        // button is pressed.
        HouseDataManager.instance.OnHouseLoad -= OnHouseLoaded;
        HouseDataManager.instance.OnHouseLoad += OnHouseLoaded;
    }

    private void OnHouseLoaded(HouseData hse)
    {
        Debug.Log("加载完成！");

        house();

        RenoManager.Instance.ApplyDefault(House.instance);
    }

    private void house()
    {
        var list = new List<System.Guid>();
        // A new list on each load, so rooms from an earlier house don't stay in RoomGameObject.
        HouseManager.instance.RoomGameObject = new List<GameObject>();

        var rooms = House.instance.GetControllers<Room>();

        for (int i = 0; i < rooms.Count; i++)
        {
            // Each room's view GameObject is added in the same order as GetControllers returned
            // the rooms.
            HouseManager.instance.RoomGameObject.Add(rooms[i].GetView<RoomView>().gameObject);

            list.Add(rooms[i].GetModel<RoomModel>().guid);
        }
    }

}
