/*
 * Keeps the state of the four-D picking request: vo holds the paging, title and filter sent for
 * records, and SelectQFourlist holds the picked items. These are QFourD.QFourData, a different
 * type from the SelectQFourD one. The methods that touch vo or the list need InitData to have run
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using QFourD;

public class SelectQFourDProxy : Proxy
{

    public new const string NAME = "SelectQFourDProxy";

    public SendFourDVO vo;

    public List<QFourData> SelectQFourlist;

    public string Currentid;

    public SelectQFourDProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }

    public void ReshTabData(QFourDTab tab)
    {
        // A tab change starts again at page 1. All asks for isShared 2 and MsgType 1, SendOut for
        // 1 and 2, UnSend for 0 and 3; any other tab keeps the old filter.
        vo.pageNo = 1;
        switch (tab)
        {
            case QFourDTab.All:
                vo.isShared = 2;
                vo.MsgType = 1;
                break;
            case QFourDTab.SendOut:
                vo.isShared = 1;
                vo.MsgType = 2;
                break;
            case QFourDTab.UnSend:
                vo.isShared = 0;
                vo.MsgType = 3;
                break;
            default:
                break;
        }

    }

    public void InitData()
    {
        vo = new SendFourDVO();
        vo.pageSize = 12;
        vo.title = string.Empty;
        vo.pageNo = 1;
        vo.isShared = 2;
        vo.MsgType = 1;
        DebugConsole.Log(11);

        SelectQFourlist = new List<QFourData>();
    }

    public void SetTitle(string title)
    {
        vo.title = title;
        // A new title restarts paging at page 1.
        vo.pageNo = 1;
    }

    public void SetPageNo()
    {
        vo.pageNo++;
    }

    public void SetCurrentid(string id)
    {
        Currentid = id;
    }

    public void ChangeQFourDList(SelectQFourD.QFourData data)
    {
        QFourData qdata = new QFourData(data.id, data.coverUrl);
        // An odd selectcount adds a new record with the same id and coverUrl. An even one removes
        // the first stored record with that id, or nothing if there is none.
        if (data.selectcount % 2 == 1)
        {
            SelectQFourlist.Add(qdata);
        }
        else
        {
            DebugConsole.Log(SelectQFourlist.Count);
            SelectQFourlist.Remove(GetData(data.id));
            DebugConsole.Log(SelectQFourlist.Count);
        }
    }

    public QFourData GetData(string id)
    {
        return SelectQFourlist.Find(obj => { return obj.id.Equals(id); });
    }

    public void SaveQFourDList(List<QFourData> list)
    {
        // Appends without checking for ids already in the list.
        for (int i = 0; i < list.Count; i++)
        {
            SelectQFourlist.Add(list[i]);
        }
    }
}
