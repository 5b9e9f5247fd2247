/*
 * Unity view for the form that creates a community: name, address and remarks inputs, plus back,
 * housewear, area, map-icon and submit buttons. Awake finds the controls by child path, wires the
 * buttons to handlers that dispatch fixed event strings, and hooks the address field's end-edit to
 * a geocoding lookup. The GetJW coroutine sends the typed address to a remote geocoding service.
 * On success it stores the first match's longitude and latitude and derives province, city and
 * county area codes from its adcode; any failure dispatches communitycreatcommunity_noaddress.
 * SetData seeds the title and name field with a string, and Init clears the address and remarks.
 */
using RALNOZA.Core.Manager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Networking;

public class CommunityCreatCommunityPage : UIViewBase
{
    public const string NAME = "CommunityCreatCommunity";
    public UnityEngine.UI.Button BackBtn;
    public UnityEngine.UI.Button HousewearBtn;
    public UnityEngine.UI.Button AreaBtn;
    public Button MapIconBtn;
    public Button SubmitBtn;
    public Text Title;
    public Text CommunityAdress;
    public Text Community4DNum;
    public Text Housewear;
    public Text Area;
    public InputField CommunityNameInputField;
    public InputField CommunityAdressInputField;
    public InputField CommunityRemarksInputField;
    /// <summary>
    /// Text parts of the last geocode location, split on the comma; SetData resets this to null.
    /// </summary>
    public string[] LongAndLat;
    /// <summary>
    /// Longitude parsed by GetJW from the first part of the location.
    /// </summary>
    public double Localongti;
    /// <summary>
    /// Latitude parsed by GetJW from the second part of the location.
    /// </summary>
    public double Localati;
    public string adress;
    public string name;
    /// <summary>
    /// Province, city and county codes are all filled together by SetCode from the geocode adcode.
    /// </summary>
    public string provinceAdcode;
    public string cityAdcode;
    public string countyAdcode;

    /// <summary>
    /// Starts true and is set false by GetJW as soon as a geocode match is taken.
    /// </summary>
    public bool flag = true;


    public CommunityCreatCommunityPage()
    {
    }

    public void Awake()
    {
        DebugConsole.Log("长度-------------------------------------------------" + LongAndLat.Length);
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtn);
        }
        HousewearBtn = transform.Find("Center/Information/HousewearBtn").GetComponent<Button>();
        if (HousewearBtn != null)
        {
            HousewearBtn.onClick.AddListener(OnHousewearBtn);
        }
        AreaBtn = transform.Find("Center/Information/AreaBtn").GetComponent<Button>();
        if (AreaBtn != null)
        {
            AreaBtn.onClick.AddListener(OnAreaBtn);
        }
        MapIconBtn = transform.Find("Center/CreatCommunity/Content/Adress/MapIconBtn").GetComponent<Button>();
        if (MapIconBtn != null)
        {
            MapIconBtn.onClick.AddListener(OnMapIconBtn);
        }
        SubmitBtn = transform.Find("Center/CreatCommunity/Content/SubmitBtn").GetComponent<Button>();
        if (SubmitBtn != null)
        {
            SubmitBtn.onClick.AddListener(OnSubmitBtn);
        }
        Title = transform.Find("Top/Title").GetComponent<Text>();
        CommunityAdress = transform.Find("Center/Information/Adress/CommunityAdress").GetComponent<Text>();
        Community4DNum = transform.Find("Center/Information/4DNum/Community4DNum").GetComponent<Text>();
        Housewear = transform.Find("Center/Information/HousewearBtn/Housewear").GetComponent<Text>();
        Area = transform.Find("Center/Information/AreaBtn/Area").GetComponent<Text>();
        CommunityNameInputField = transform.Find("Center/CreatCommunity/Content/Name/CommunityNameInputField").GetComponent<InputField>();
        CommunityAdressInputField = transform.Find("Center/CreatCommunity/Content/Adress/CommunityAdressInputField").GetComponent<InputField>();
        // The lookup runs when editing of the address field ends, not on each keystroke.
        CommunityAdressInputField.onEndEdit.AddListener(OnAddressLocation);
        CommunityRemarksInputField = transform.Find("Center/CreatCommunity/Content/Remarks/CommunityRemarksInputField").GetComponent<InputField>();
    }

    private void OnAddressLocation(string arg0)
    {
        // Only a null string is rejected; an empty entry still starts a request.
        if(arg0 == null)
        {
            return;
        }

        // The coroutine runs on this MonoBehaviour, so the request stops if the game object is
        // deactivated or destroyed.
        StartCoroutine(GetJW(arg0));

    }

    IEnumerator GetJW(string address)
    {
        // Uses the legacy WWW class; yielding it suspends the coroutine until the request
        // completes.
        WWW www = new WWW($"https://restapi.amap.com/v3/geocode/geo?parameters&key=YOUR_AMAP_KEY&address={address}");
        yield return www;
        // An error is logged and the user is told the address could not be found.
        if (www.error != null)
        {
            DebugConsole.LogError(www.error);
            QCMessageManager.instance.Dispatch("communitycreatcommunity_noaddress");
            yield break;
        }

        // A missing body takes the same no-address exit as the other failures, so the UI has a
        // single failure event to handle.
        if(www.text == null)
        {
            QCMessageManager.instance.Dispatch("communitycreatcommunity_noaddress");
            yield break;
        }
        // A reply with no matches tells the user the address could not be found.
        BackgdVO result = JsonHelper.DeSerialize<BackgdVO>(www.text);
        if (result == null || result.geocodes == null || !result.geocodes.Any())
        {
            QCMessageManager.instance.Dispatch("communitycreatcommunity_noaddress");
            yield break;
        }
        DebugConsole.Log(result.geocodes[0].location);

        // The location reads "longitude,latitude": "116.48,39.99" splits into two parts, giving
        // Localongti 116.48 and Localati 39.99.
        LongAndLat = result.geocodes[0].location.Split(',');
        // flag is cleared once a match is accepted, before the coordinates are parsed.
        flag = false;
        if (LongAndLat.Length != 0)
        {
            Localongti = double.Parse(LongAndLat[0]);
            Localati = double.Parse(LongAndLat[1]);
        }
        // The area codes come from the same first match as the coordinates.
        SetCode(result.geocodes[0].adcode);
    }

    public void SetCode(string code)
    {
        // Keeps the first two digits for the province and the first four for the city, padding
        // with zeros: adcode 330106 gives 330000, 330100 and 330106.
        provinceAdcode =  code.Substring(0, 2) + "0000";
        cityAdcode = code.Substring(0, 4) + "00";
        countyAdcode =  code;
    }

    void OnMapIconBtn()
    {
        DebugConsole.Log("准备进入定位");
        // The map icon, submit, area, housewear and back handlers only dispatch event names;
        // whatever listens to those names decides the action.
        QCMessageManager.instance.Dispatch("communitycreatcommunity_mapicon_click");
    }

    void OnSubmitBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatcommunity_submit_click");
    }

    private void OnAreaBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatcommunity_area_click");
    }

    private void OnHousewearBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatcommunity_housewear_click");
    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatcommunity_back_click");
    }

    public void Start()
    {
    }

    public override void Init()
    {
        // Clears only the address and remarks; the name field and the stored geocode values stay
        // as they are.
        CommunityAdressInputField.text = string.Empty;
        CommunityRemarksInputField.text = string.Empty;
    }

    public override void SetData(object data)
    {
        // Expects a string; any other type makes closeRoadName null, and both the title and the
        // name field are then set to null.
        string closeRoadName = data as string;
        Title.text = closeRoadName;
        CommunityNameInputField.text = closeRoadName;
        // Drops the previous location split, so a new entry starts without one.
        LongAndLat = null;
        
    }
}
