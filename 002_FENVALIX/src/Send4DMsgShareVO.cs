/*
 * Declares plain receiver data holders and a Unity component whose Start and Update do nothing.
 * User has User1's three receiver fields and adds PicUrl, UserName and QCid, and its strings start
 * empty rather than null.
 */
using UnityEngine;
public class User
{
    public int receiverAppId;
    public string receiverId = string.Empty;
    public string chatContent = string.Empty;
    public string PicUrl = string.Empty;
    public string UserName=string.Empty;
    public string QCid=string.Empty;
    /// <summary>
    /// PicUrl, UserName and QCid keep their empty-string defaults here.
    /// </summary>
    public User(int receiverAppId, string receiverId, string chatContent)
    {
        this.receiverId = receiverId;
        this.receiverAppId = receiverAppId;
        this.chatContent = chatContent;
    }

    public User()
    {
    }
}
public class User1
{
    public int receiverAppId;
    public string receiverId = string.Empty;
    public string chatContent = string.Empty;
    public User1(int receiverAppId, string receiverId, string chatContent)
    {
        this.receiverId = receiverId;
        this.receiverAppId = receiverAppId;
        this.chatContent = chatContent;
    }
}
public class Send4DMsgShareVO : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
