/// <summary>
/// A friend found by QR code or search. Status, isCome and showMessage arrive as strings here,
/// while appId is an int.
/// </summary>
public class BackQRCodeAddFriendVO
{
    //添加好友  (二维码/搜索添加)
    public string status;
    public string userId;
    public string address;
    public string uid;
    public string node;
    public string avatar;
    public string isCome;
    public string showMessage;
    public string nickName;
    public int appId;
}
