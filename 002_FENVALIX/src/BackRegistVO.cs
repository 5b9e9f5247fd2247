using UnityEngine;

/// <summary>
/// Unlike the login reply, appId is a string here.
/// </summary>
public class BackRegistVO
{
    public string avatar;       //头像
    public string createTime;   //创建时间
    public string email;        //邮箱
    public string mobile;       //电话
    public string nickName;    //昵称
    public int sex;            //性别  0：男 1：女
    public string userId;       //用户id
    public string uid;
    public string imToken;
    public string appId;
}
