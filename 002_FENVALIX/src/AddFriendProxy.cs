/*
 * Builds address-book requests: GetphoneList splits a comma list of numbers, strips spaces, and
 * drops empty entries and the user's own mobile.
 */
using PureMVC.Patterns;
using RALNOZA;
using RALNOZA.Core.Manager;

public class AddFriendProxy : Proxy
{
    public new const string NAME = "AddFriendProxy";
     public AddFriendProxy(string NAME = "", object data = null) : base(NAME, data)
 {}

    public SendAddressBookFriendVO GetphoneList(string content)
    {
        SendAddressBookFriendVO vo = new SendAddressBookFriendVO();
        string[] phones = content.Split(',');
        for (int i = 0; i < phones.Length; i++)
        {
            // Example: "123 45,,678" yields "12345" and "678", and the empty middle entry is
            // skipped.
            if (!string.IsNullOrEmpty(phones[i]) || phones[i] != string.Empty)
            {
                string temp = phones[i].Replace(" ", string.Empty);
                // Compared after spaces are removed, so "123 45" matches a stored "12345" and is
                // left out.
                if (!temp.Equals(AppProxy.instance.getalluserinfoVO.mobile))
                {
                    vo.phoneList.Add(temp);
                }
            }
        }
        return vo;
    }
}
