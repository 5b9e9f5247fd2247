/*
 * Holds the friend request being edited. InitData copies the user id, app id and content from the
 * entry object into a new object, and ChangeContent replaces the content as the user types.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
/// <summary>
/// FileName: CheckApplyProxy.cs
/// </summary>
public class CheckApplyProxy : Proxy
{

    public new const string NAME = "CheckApplyProxy";

    public SendQRCodeResultVO vo;

    public CheckApplyProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

    public void InitData(object data)
    {
        SendQRCodeResultVO svo = data as SendQRCodeResultVO;
        // A new object is built, so later content edits do not change the object passed in on
        // entry.
        vo = new SendQRCodeResultVO();
        vo.userId = svo.userId;
        vo.appId = svo.appId;
        vo.content = svo.content;
    }

    public void ChangeContent(string str)
    {
        vo.content = str;
    }
}
