/*
 * Holds one text entry with Chinese and English strings and returns the string for the configured
 * language. It is filled either from a binary stream by Read or from a table row by ReciveData.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class TextData : SqliteTable
{
    public TextData()
    {

    }
    public int ID
    {
        get;
        private set;
    }
    public string TextZH
    {
        get;
        private set;
    }
    public string TextEN
    {
        get;
        private set;
    }

    public void Read(BinaryReader br)
    {
        ID = br.ReadInt32();
        TextZH = br.ReadString();
        TextEN = br.ReadString();
    }

    public override void ReciveData(ArrayList arry)
    {
        // Only ID and TextZH are set here, so TextEN stays null for rows loaded this way.
        ID = System.Convert.ToInt32(arry[0].ToString());
        TextZH = arry[1].ToString();
    }
    public void AutoInit()
    {

    }

    public string GetText()
    {
        switch (RALNOZA.Core.Main.QCConfig.language)
        {
            case RALNOZA.Core.Main.QCDefaults.Language.ZH_CN:
                return TextZH;
            case RALNOZA.Core.Main.QCDefaults.Language.EN_US:
                return TextZH;
        }
        return TextZH;
    }


    public string GetTextFormat(params object[] args)
    {
        switch (RALNOZA.Core.Main.QCConfig.language)
        {
            case RALNOZA.Core.Main.QCDefaults.Language.ZH_CN:
                return string.Format(TextZH, args);
            case RALNOZA.Core.Main.QCDefaults.Language.EN_US:
                // Falls back to TextZH when TextEN is null, as it is after ReciveData.
                return string.Format(TextEN ?? TextZH, args);
            default:
                return TextZH;
        }
    }
}
