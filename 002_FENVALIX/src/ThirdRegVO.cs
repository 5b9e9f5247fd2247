/*
 * Third-party login fields whose strings start empty and whose type, appCode and sex start at -1,
 * which sets unset values apart from 0.
 */
using System;

/// <summary>
/// 第三方登录参数
/// </summary>
public class ThirdRegVO
{
    //第三方登录标识
    public string openId=String.Empty;

    //token
    public string accessToken = String.Empty;

    public string refAccessToken=String.Empty;

    public int type=-1;

    public int appCode =-1;

    public string url = String.Empty;

    public int sex = -1;

    public string nickName =String.Empty;

    //qq号
    public string qq = String.Empty;
}
