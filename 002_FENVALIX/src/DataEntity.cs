using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 城市列表数据
/// </summary>
public class City : SqliteTable
{
    #region 字段
    /// <summary>
    /// 表ID
    /// </summary>
    public int id
    {
        get;
        private set;
    }
    /// <summary>
    /// 备注  自述信息
    /// </summary>
    public string remarks
    {
        get;
        private set;
    }
    /// <summary>
    /// 排序
    /// </summary>
    public string sort
    {
        get;
        private set;
    }
    /// <summary>
    /// A public field, writable by any caller, unlike the other members, which have private
    /// setters.
    /// </summary>
    public int districtCode;
    /// <summary>
    /// 城市编号
    /// </summary>
    public int cityCode
    {
        get;
        private set;
    }
    /// <summary>
    /// 文字ID
    /// </summary>
    public int textId
    {
        get;
        private set;
    }
    #endregion
    /// <summary>
    /// 实现基类抽象方法可把数据表的内容按类属性赋值
    /// 一个数据表对应一个对象类
    /// </summary>
    /// <param name="arry"></param>
    public override void ReciveData(ArrayList arry)
    {
        // 先转成string类型，再用Convert.ToInt32转成int类型
        id = System.Convert.ToInt32(arry[0].ToString());
        // Column order is fixed: id, remarks, sort, districtCode, cityCode, textId.
        // Convert.ToInt32 throws on an empty or non-numeric cell, and a DB null becomes an empty
        // string.
        remarks = arry[1].ToString();
        sort = arry[2].ToString();
        districtCode = System.Convert.ToInt32(arry[3].ToString());
        cityCode = System.Convert.ToInt32(arry[4].ToString());
        textId = System.Convert.ToInt32(arry[5].ToString());
    }

    /// <summary>
    /// 获得显示名称
    /// </summary>
    public string GetName()
    {
        // Resolved at call time, so the name follows the texts currently loaded. The first call
        // may trigger loading of the text table.
        return TextDataManager.Instance.GetText(textId);
    }
}

/// <summary>
/// 国家数据
/// </summary>
public class Country : SqliteTable
{
    #region 字段
    /// <summary>
    /// 表ID
    /// </summary>
    public int id;
    /// <summary>
    /// 备注  自述信息
    /// </summary>
    public string remarks;
    /// <summary>
    /// 国家区号
    /// </summary>
    public int areCode;
    /// <summary>
    /// 手机号长度
    /// </summary>
    public int phoneNumberLength;
    /// <summary>
    /// 文字ID
    /// </summary>
    public int textId;
    #endregion
    /// <summary>
    /// 实现基类抽象方法可把数据表的内容按类属性赋值
    /// 一个数据表对应一个对象类
    /// </summary>
    /// <param name="arry"></param>
    public override void ReciveData(ArrayList arry)
    {
        // 先转成string类型，再用Convert.ToInt32转成int类型
        id = System.Convert.ToInt32(arry[0].ToString());
        remarks = arry[1].ToString();
        // Column order is fixed: id, remarks, areCode, phoneNumberLength, textId. Numeric cells
        // that are empty or non-numeric throw.
        areCode = System.Convert.ToInt32(arry[2].ToString());
        phoneNumberLength = System.Convert.ToInt32(arry[3].ToString());
        textId = System.Convert.ToInt32(arry[4].ToString());
    }

    /// <summary>
    /// 获得显示名称
    /// </summary>
    public string GetName()
    {
        // Resolved through TextDataManager at call time.
        return TextDataManager.Instance.GetText(textId);
    }

    public string GetViewAreaCode()
    {
        // An areCode of 86 gives "+86". There is no special case here, unlike CountryData.
        return "+" + areCode;
    }
}

/// <summary>
/// 错误码数据
/// </summary>
public class Error_Code : SqliteTable
{
    #region 字段
    /// <summary>
    /// 表ID
    /// </summary>
    public int id;
    /// <summary>
    /// 错误码
    /// </summary>
    public int code;
    /// <summary>
    /// 备注  自述信息
    /// </summary>
    public string remarks;
    /// <summary>
    /// 文字ID
    /// </summary>
    public int textId;
    #endregion
    /// <summary>
    /// 实现基类抽象方法可把数据表的内容按类属性赋值
    /// 一个数据表对应一个对象类
    /// </summary>
    /// <param name="arry"></param>
    public override void ReciveData(ArrayList arry)
    {
        // 先转成string类型，再用Convert.ToInt32转成int类型
        id = System.Convert.ToInt32(arry[0].ToString());
        // Column 1 holds the code that ErrorCodeDataManager uses as its key. The column order is
        // id, code, remarks, textId.
        code = System.Convert.ToInt32(arry[1].ToString());
        remarks = arry[2].ToString();
        textId = System.Convert.ToInt32(arry[3].ToString());
    }

    /// <summary>
    /// 获得显示名称
    /// </summary>
    public string Gettext()
    {
        return TextDataManager.Instance.GetText(textId);
    }
}

/// <summary>
/// 帮助类  常见问题
/// </summary>
public class Help : SqliteTable
{
    #region 字段
    /// <summary>
    /// 表ID
    /// </summary>
    public int id;

    /// <summary>
    /// 问题文字ID
    /// </summary>
    public int questionTextId;

    /// <summary>
    /// 备注  自述问题
    /// </summary>
    public string questionRemarks;

    /// <summary>
    /// 回答文字ID
    /// </summary>
    public int answerTextId;

    /// <summary>
    /// 备注  自述回答
    /// </summary>
    public string answerRemarks;
    #endregion

    /// <summary>
    /// 实现基类抽象方法可把数据表的内容按类属性赋值
    /// 一个数据表对应一个对象类
    /// </summary>
    /// <param name="array"></param>
    public override void ReciveData(ArrayList array)
    {
        // Column order is fixed: id, questionTextId, questionRemarks, answerTextId, answerRemarks.
        // Numeric cells that are empty or non-numeric throw.
        id = System.Convert.ToInt32(array[0].ToString());
        questionTextId = System.Convert.ToInt32(array[1].ToString());
        questionRemarks = array[2].ToString();
        answerTextId = System.Convert.ToInt32(array[3].ToString());
        answerRemarks = array[4].ToString();
    }

    /// <summary>
    /// 获得问题显示名称
    /// </summary>
    public string GetquestionText()
    {
        // Question and answer texts are each looked up at call time. A missing id returns an empty
        // string.
        return TextDataManager.Instance.GetText(questionTextId);
    }

    /// <summary>
    /// 获得回答显示名称
    /// </summary>
    public string GetanswerText()
    {
        return TextDataManager.Instance.GetText(answerTextId);
    }
}
