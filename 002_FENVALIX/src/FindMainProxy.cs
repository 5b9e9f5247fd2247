/*
 * Holds one integer, exposed as HouseTypeAllCount, with no logic beyond the get and set.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;

public class FindMainProxy : Proxy
{
    public new const string NAME = "FindMainProxy";

    private int mHouseTypeAllCount;

    public FindMainProxy(string NAME = "", object data = null) :base(NAME, data)
    {

    }

    public int HouseTypeAllCount
    {
        get { return mHouseTypeAllCount; }
        set { mHouseTypeAllCount = value; }
    }

 
}
