/*
 * Holds the request object for QFourD list queries and changes it in place. InitData creates it
 * with page 1, size 12, an empty title and the All-tab flags, and the other setters change the tab
 * flags, the title or the page number. InitData must run before any other method, since they all
 * dereference vo.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using PureMVC.Patterns;
using QFourD;

public class QFourDProxy : Proxy
{
    public new const string NAME = "QFourDProxy";

    public SendFourDVO vo;

    public string Currentid;

    public QFourDProxy(string NAME = "", object data = null)
        : base(NAME, data)
    {

    }

    /// <summary>
    /// Each tab resets the request to page 1 with its own isShared and MsgType pair: All uses 2 and
    /// 1, SendOut uses 1 and 2, and UnSend uses 0 and 3.
    /// </summary>
    public void ReshTabData(QFourDTab tab)
    {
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
    }

    public void SetTitle(string title)
    {
        vo.title = title;
        vo.pageNo = 1;
    }

    public void SetPageNo()
    {
        vo.pageNo++;
    }

    /// <summary>
    /// Remembers the id and returns a new delete request that carries it.
    /// </summary>
    public SendDeleteQFourDVO SetCurrentid(string id)
    {
        SendDeleteQFourDVO vo = new SendDeleteQFourDVO();
        Currentid = id;
        vo.id = Currentid;
        return vo;
    }
}
