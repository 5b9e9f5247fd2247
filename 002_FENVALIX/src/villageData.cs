/*
 * Row data for the address list: an empty base type, and a subtype holding one place plus the
 * callback to run when its row is tapped.
 */
using UnityEngine;
using System;

/// <summary>
/// 类名：villageData.cs
/// 描述：地址数据类型 对应 SelectTempleItem
/// </summary>
public class villageData
{
    public villageData()
    {
    }
}
public class villageListData : villageData
{
    public string name;
    public string address;
    public string location;
    public string adcode;
    /// <summary>
    /// Invoked with this same object when its row is tapped.
    /// </summary>
    public Action<villageListData> villageList_Event;
    public villageListData(string _name, string _address, string _location, string _adcode, Action<villageListData> _villageList_Event)
    {
        name = _name;
        address = _address;
        location = _location;
        adcode = _adcode;
        villageList_Event = _villageList_Event;
    }
}
