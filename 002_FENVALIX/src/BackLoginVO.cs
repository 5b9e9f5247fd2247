using UnityEngine;

//登录接口返回值（使用）
public class BackLoginVO
{
    public const string NAME = "BackLoginVO";
    public string avatar = string.Empty;     //头像
    public string createTime = string.Empty; //创建时间
    public string email = string.Empty;      //邮箱
    public string mobile = string.Empty;     //电话
    public string nickName = string.Empty;    //昵称
    public string userId = string.Empty;      //用户id
    public int sex;           //性别  0：男 1：女
    public string uid;      //返回的id
    public string imToken;
    public int appId;
    public string qrCode;
}
