/*
 * Holds one help entry's ID, title and content, which Read fills in that order as an Int32
 * followed by two length-prefixed strings.
 */
using System.IO;
using UnityEngine;

public class UseHelpData
{
    public UseHelpData()
    {

    }
    public int ID
    {
        get;
        private set;
    }
    public string Title
    {
        get;
        private set;
    }
    public string Content
    {
        get;
        private set;
    }

    public void Read(BinaryReader br)
    {
        ID = br.ReadInt32();
        Title = br.ReadString();
        Content = br.ReadString();
    }

    public void AutoInit()
    {

    }
}
