/*
 * Holds the paging request for the message list and the list of entries chosen to send.
 * SelectMessageCommand changes the request through ReshTabData and SetPageNo, then reads it
 * through vo, which recomputes Msgtype on each read. AddMessage and SaveQFourDList build SendList,
 * and ReJect filters replies before they reach the page.
 */
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System.Collections.Generic;
using System;

using SelectMessage;
public class SelectMessageProxy : Proxy
{
	/// <summary>置顶名称为SelectMessageProxy</summary>	
	public new const string NAME = "SelectMessageProxy";
	public SelectMessageProxy(string NAME = "",object data = null) : base(NAME, data)
	{
	}

    //Request数据
    private SendMainMessageVO _vo;
	/// <summary>提供获取发送数据时直接获取，只要获取数据，系统就会自动计算得到Msgtype的类型，就是 appId * 10 + type</summary>
	/// <value> 返回SendMessageVO  </value>
	public SendMainMessageVO vo
    { 
        // Example: appId 9 and type 2 give Msgtype 92. The first read, when _vo is null, calls
        // InitData, which also replaces SendList with an empty list.
        get
        {
            if (_vo != null)
            {
                _vo.Msgtype = _vo.appId * 10 + _vo.type;
            }
            else 
            {
                InitData();
            }
            return _vo;
        }
        set 
        {
            _vo = value;
        }
    }

	public System.Collections.Generic.List<FourDCollection.FourDCollectionData> SendList;
    /// <summary>去掉已删除、独享或者过期的消息</summary>
    /// <param name="ReciveVo">Recive vo.</param>
    public void ReJect(ref BackMainMessageVO ReciveVo) 
    {
        // Keeps only records that are not deleted, not type 1 and whose expireTime is later than
        // the local clock. DateTime.Parse throws a FormatException for an expireTime it cannot
        // parse.
        ReciveVo.records = ReciveVo.records.FindAll(message => message.isDeleted != 1 && message.type != 1 && DateTime.Now < DateTime.Parse(message.expireTime));
    }

    //初始化数据
    public void InitData() 
    {
        SendList = new List<FourDCollection.FourDCollectionData>();

        // Defaults: 12 records per page, page 1, appId 7 and type 1, so Msgtype is 7 × 10 + 1 =
        // 71.
        _vo = new SendMainMessageVO();
        _vo.pageSize = 12;
        _vo.pageNO = 1;
        //默认是QMerchant消息,4D对话.
        _vo.appId = 7;
        _vo.type = 1;
        _vo.Msgtype = 71;
    }

    public void SetPageNo() 
    {
        // Uses _vo directly, so vo or InitData must have run first.
        _vo.pageNO++;
    }

    public void ReshTabData(string currenttab, string currenttypetab) 
    {
        // Every tab change starts again from page 1. A null or empty argument leaves its field as
        // it was, and the qfamily type tab changes nothing.
        _vo.pageNO = 1;
        if (!string.IsNullOrEmpty(currenttab))
        {
            switch (currenttab)
            {
                case ("SelectMessageMediatorqmerchant_click"):
                    _vo.appId = 7;
                    break;
                case ("SelectMessageMediatorqhome_click"):
                    _vo.appId = 9;
                    break;
                case ("SelectMessageMediatorqfriend_click"):
                    _vo.appId = 6;
                    break;
                default:
                    break;
            }
        }

        if (!string.IsNullOrEmpty(currenttypetab))
        {
            switch (currenttypetab)
            {
                case ("SelectMessageMediatorfour_click"):
                    _vo.type = 1;
                    break;
                case ("SelectMessageMediatortwod_click"):
                    _vo.type = 2;
                    break;
                case ("SelectMessageMediatorqfamily_click"):
                    break;
                default:
                    break;
            }
        }
    }

    public void AddMessage(MainMessageData message) 
    {
        FourDCollection.FourDCollectionData DATA = new FourDCollection.FourDCollectionData(message.id, message.coverUrl);
        // selectcount has already been raised by the cell, so an odd count adds the entry and an
        // even count removes the entry with the same id. When no entry has that id, nothing is
        // removed.
        if (message.selectcount % 2 == 0)
        {
            SendList.Remove(GetData(message.id));
        }
        else
        {
            SendList.Add(DATA);
        }
    }

    public FourDCollection.FourDCollectionData GetData(string id) 
    {
        return SendList.Find(obj => obj.shareRecordId.Equals(id));
    }
	
	public void SaveQFourDList(System.Collections.Generic.List<FourDCollection.FourDCollectionData> list)
	{
		if(list == null)
			return;
		DebugConsole.Log(list.Count);
		// Each saved entry is appended without checking for ids already in SendList.
		for (int i = 0; i < list.Count; i++)
		{
			DebugConsole.Log(list[i].shareRecordId);
			SendList.Add(list[i]);
		}
	}
}
