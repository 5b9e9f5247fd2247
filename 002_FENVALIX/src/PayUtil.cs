using System.Text.RegularExpressions;

/// <summary>
/// 支付工具
/// </summary>
public class PayUtil : TSingleton<PayUtil>
{
    /// <summary>
    /// 支付密码格式：六位数字
    /// </summary>
    public bool Determinepassword(string password)
    {
        return !string.IsNullOrEmpty(password) && Regex.IsMatch(password, @"^\d{6}$");
    }
}
