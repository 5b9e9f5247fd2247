/// <summary>
/// 账号与安全页当前打开的修改项
/// </summary>
public enum AccountsAndSecurityTab
{
    FIXBINDEMAIL,
    FIXBINDTEL,
    FIXLOGINPASSWORD,
    FIXPAYPASSWORD,
}
