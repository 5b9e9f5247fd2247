/*
 * Keeps a spreadsheet of language strings with one row per string. If the file is missing, it is
 * created with a header row of LanguageDataBase field names. ReadExcel loads every row as a
 * '^'-joined string and stores the row and column counts in static fields. FindInExcel returns the
 * index of a matching row, or appends the string as a new row. AddOrignalContent relies on
 * ReadExcel running first, because both its write position and its return value come from the
 * stored row count.
 */
using System;
using System.IO;
using Excel;
using System.Data;
using System.Collections.Generic;
using OfficeOpenXml;
using System.Reflection;
using System.Text;
using UnityEngine;

public class ExcelHelper
{
    /// <summary>
    /// Created on first access from GlobCfg.ExlsFilePath and reused afterwards.
    /// </summary>
    static FileInfo _Fileinfo;
    static FileInfo Fileinfo
    {
        get{
            if (_Fileinfo==null)
            {
                _Fileinfo=new FileInfo(GlobCfg.ExlsFilePath);
            }
            return _Fileinfo;
        }
    }
    //add langage contents in list to excel
    public static void AddOrignalContents(List<string> strlist)
    {
        for (int i = 0; i < strlist.Count; i++)
        {
            AddOrignalContent(strlist[i]);
        }
    }
    /// <summary>
    /// Set by each ReadExcel call and counts the header row, so row is also the 0-based index the
    /// next appended string will get.
    /// </summary>
    static int row;
    static int col;
    /// <summary>
    /// add langage content in target excel file
    /// </summary>
    /// <param name="str">langagestring.</param>
    public static int  AddOrignalContent(string str)
    {
        ReadExcel();
        using (ExcelPackage package = new ExcelPackage(Fileinfo))
        {
            var worksheet = package.Workbook.Worksheets[GlobCfg.FileName];//worksheet 名

            // EPPlus cells are 1-based, so row + 1 is the first empty row. Example: a header plus
            // two strings gives row 3, so the string goes to sheet row 4, column 1 gets "103", and
            // 3 is returned.
            worksheet.Cells[row + 1, 1].Value =(GlobCfg.starindex+row).ToString(); //赋值
            worksheet.Cells[row + 1, 2].Value = str; //赋值
            package.Save();
        }
        return row;
    }
    /// <summary>
    /// write the content in constdata to excel
    /// </summary>
    /// <returns>The orginal excel.</returns>
    public static ExcelWorksheet WriteOrginalExcel()
    {
        var type = typeof(LanguageDataBase);
        var fields = type.GetFields();
        if (File.Exists(GlobCfg.ExlsFilePath))
        {
            // Deleted first so the worksheet is added to an empty package.
            File.Delete(GlobCfg.ExlsFilePath);
        }
        using (var package= new ExcelPackage(Fileinfo))
        {
            var worksheet = package.Workbook.Worksheets.Add(GlobCfg.FileName); //worksheet 名
            for (int i = 0; i < fields.Length; i++)
            {
                worksheet.Cells[1, i + 1].Value = fields[i].Name;
            }
            package.Save();

           return worksheet;
         

        }
    }
    /// <summary>
    /// find the value in excel
    /// </summary>
    /// <returns>The in excel.</returns>
    /// <param name="value">string value.</param>
   public static  int FindInExcel(string value)
    {
        int contain = -1;
        ReadExcel();
        var readdata = ReadExcel();

        for (int i = 0; i < readdata.Count; i++)
        {
            // Any cell of a row can match, and the loop keeps going after a match, so the last
            // matching row index wins.
            var lang = readdata[i].Split('^');
            for (int j = 0; j < lang.Length; j++)
            {
                if (lang[j].Equals(value))
                {
                    contain = i;
                }
            }
        }
        if (contain == -1)
        {
            contain = AddOrignalContent(value);
        }
        return contain;

    }

    static List<string> ReadExcel()
    {
        if (!File.Exists(GlobCfg.ExlsFilePath))
        {
            WriteOrginalExcel();
        }
        FileStream stream = File.Open(GlobCfg.ExlsFilePath, FileMode.Open, FileAccess.Read);
        IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);

        DataSet result = excelReader.AsDataSet();

        excelReader.Close();

        List<string> output = new List<string>();
         col = result.Tables[0].Columns.Count;
         row = result.Tables[0].Rows.Count;
        for (int i = 0; i < row; i++)
        {
            StringBuilder builder = new StringBuilder();
            for (int j = 0; j < col; j++)
            {
                // Cells are joined with '^' and the trailing separator is removed below, so
                // splitting on '^' gives back the cell texts.
                string appendvalue = string.Format("{0}^", result.Tables[0].Rows[i][j].ToString());
                builder.Append(appendvalue);
            }
            builder.Remove(builder.Length - 1, 1);
            output.Add(builder.ToString());
        }
        return output;
    }




}

/// <summary>
/// FileName is initialised before ExlsFilePath, so the path uses it; assigning FileName later does
/// not change the path.
/// </summary>
public class GlobCfg
{
    public static string FileName = "Language";

    public static string ExlsFilePath = Application.dataPath + "/ThirdpartyPlugins/Language/Excel/" + FileName + @".xlsx";

    public static string ResPath = Application.dataPath + "/ThirdpartyPlugins/Language/Res";

    public static int starindex = 100;
}
