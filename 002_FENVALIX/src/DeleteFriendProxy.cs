/*
 * Holds the pending delete request: InitData copies buddyUserId from a SendDeleteQFriendVO body
 * into a new DeleteVo, which DeleteFriendCommand sends on confirm.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
///删除好友
/// </summary>
public class DeleteFriendProxy : Proxy
{

    public const string NAME = "DeleteFriendProxy";

    public SendDeleteQFriendVO DeleteVo;



    public DeleteFriendProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }

    /// <summary>
    /// 初始化传输数据
    /// </summary>
    /// <param name="data"></param>
    public void InitData(object data)
    {

        SendDeleteQFriendVO VO = data as SendDeleteQFriendVO;


        // A fresh VO is built, so only buddyUserId is carried over from the caller's object.
        DeleteVo = new SendDeleteQFriendVO();
        DeleteVo.buddyUserId = VO.buddyUserId;
    }

}
