/// <summary>
/// Recharge payment parameters, all held as strings, including the signature and nonce.
/// </summary>
public class BackRechargeVO
{
    public string alipayStr;
    public string timestamp;
    public string sign;
    public string prepayid;
    public string partnerid;
    public string noncestr;
    public string package;
}
