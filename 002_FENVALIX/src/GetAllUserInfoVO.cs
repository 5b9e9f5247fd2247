using UnityEngine;
using UnityEngine.UI;

//获取用户信息（获取详情）
public class GetAllUserInfoVO
{
    public int sex;
    /// <summary>
    /// Numeric defaults are -1 so that "not sent" differs from a real 0. For example, longitude 0
    /// is a valid value.
    /// </summary>
    public int appId = -1;
    public string avatar = string.Empty;     //头像
    public string createTime = string.Empty; //创建时间
    public string email = string.Empty;      //邮箱
    public string imToken = string.Empty;      //聊天密匙
    public string mobile = string.Empty;     //手机号
    public string nickName = string.Empty;    //昵称
    public string qrCode = string.Empty;     //个人二维码
    public string uid = string.Empty;
    public string userId = string.Empty;      //用户id
    public string homeHouseId = string.Empty;//房子Id
    public double direction = -1;  // 户型朝向
    public string housePicUrl = string.Empty; //户型封面
    public string villageName = string.Empty;//小区名
    public string province = string.Empty;//省
    public string city = string.Empty;//城市
    public string county = string.Empty;//区
    public string addr = string.Empty;//详细地址
    public double longitude = -1; //经度
    public double latitude = -1; //维度
    /// <summary>
    /// 0 means it can be set and 1 means it cannot. -1 means the server did not send it.
    /// </summary>
    public int isSet = -1; //是否可添加通讯录 0:默认可设置 1：不可设置
}
