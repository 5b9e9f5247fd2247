/*
 * Holds one country record read from a binary stream and formats its area code for display.
 */
using System.IO;
using UnityEngine;

public class CountryData
{
    public CountryData()
    {

    }
    public int ID
    {
        get;
        private set;
    }
    public string CountryName
    {
        get;
        private set;
    }
    public string AreaCode
    {
        get;
        private set;
    }
    public byte CellPhoneNumbenrLength
    {
        get;
        private set;
    }

    /// <summary>
    /// The stream must hold these fields in this order: an Int32 ID, two length-prefixed strings,
    /// then one byte.
    /// </summary>
    public void Read(BinaryReader br)
    {
        ID = br.ReadInt32();
        CountryName = br.ReadString();
        AreaCode = br.ReadString();
        CellPhoneNumbenrLength = br.ReadByte();
    }

    public void AutoInit()
    {

    }

    /// <summary>
    /// Prefixes a plus sign, so "86" gives "+86". The one literal value checked here is returned
    /// unchanged.
    /// </summary>
    public string GetViewAreaCode()
    {
        if (AreaCode == "邮箱")
        {
            return AreaCode;
        }
        else
        {
            return "+" + AreaCode;
        }
    }
}
