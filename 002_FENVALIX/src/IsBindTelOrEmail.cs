/// <summary>
/// 账号绑定手机/邮箱的情况
/// </summary>
public enum IsBindTelOrEmail
{
    NoBindTel,
    NoBindEmial,
    BindTel,
    BindEmail,
    BindAll,
}
