/// <summary>
/// Integer result codes in ranges: negative values for request and protocol failures (empty
/// interface name, unparsable response, outdated protocol, expired token), 0 to 2, 1xx for user id,
/// phone and email validation, and blocks at 3xxx, 41xx, 5xxx and 8xxx. Only some values carry a
/// comment giving their meaning.
/// </summary>
public class ErrorCode
{
    /// <summary>
    /// Each name repeats its own value, so MINUS_0001 is -1 and 3014 is 3014; the name adds nothing
    /// beyond the number.
    /// </summary>
    public const int ERROR_MINUS_0001 = -1;//接口名为空
    public const int ERROR_MINUS_0002 = -2;
    public const int ERROR_MINUS_0003 = -3;//解析服务端交互协议异常
    public const int ERROR_MINUS_0004 = -4;
    public const int ERROR_MINUS_0005 = -5;
    public const int ERROR_MINUS_0006 = -6;
    public const int ERROR_MINUS_0007 = -7;//协议版本过低，需更新
    public const int ERROR_MINUS_0009 = -9;//token过期


    public const int ERROR_0000 = 0;
    public const int ERROR_0001 = 1;
    public const int ERROR_0002 = 2;

    public const int ERROR_0101 = 101;//缺少用户id
    public const int ERROR_0102 = 102;//无效的用户id
    public const int ERROR_0103 = 103;//手机号格式错误
    public const int ERROR_0105 = 105;//邮箱格式错误


    public const int ERROR_3001 = 3001;
    public const int ERROR_3002 = 3002;
    public const int ERROR_3003 = 3003;
    public const int ERROR_3004 = 3004;
    public const int ERROR_3005 = 3005;
    public const int ERROR_3006 = 3006;
    public const int ERROR_3007 = 3007;
    public const int ERROR_3008 = 3008;
    public const int ERROR_3009 = 3009;
    public const int ERROR_3010 = 3010;
    public const int ERROR_3011 = 3011;
    public const int ERROR_3014 = 3014;

    public const int ERROR_4100 = 4100;
    public const int ERROR_4101 = 4101;
    public const int ERROR_4102 = 4102;
    public const int ERROR_4104 = 4104;


    public const int ERROR_5000 = 5000;
    public const int ERROR_5001 = 5001;
    public const int ERROR_5100 = 5100;
    public const int ERROR_5101 = 5101;

    public const int ERROR_5999 = 5999;

    public const int ERROR_8000 = 8000;
    public const int ERROR_8001 = 8001;
    public const int ERROR_8002 = 8002;
    public const int ERROR_8003 = 8003;
}
