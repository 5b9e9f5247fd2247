/*
 * Keeps locally added chat messages per session id. The first message for a session creates its
 * list; later ones append in arrival order, duplicates included.
 */
using System.Collections.Generic;

/// <summary>
/// 按会话（好友 id）保存本地附加的聊天消息（如刚发出的图片），供聊天列表显示
/// </summary>
public class NimManager : TSingleton<NimManager>
{
    private Dictionary<string, List<NIMIMMessageWrite>> additional = new Dictionary<string, List<NIMIMMessageWrite>>();

    public void OnMessageAdditional(string sessionId, NIMIMMessageWrite message)
    {
        if (!additional.ContainsKey(sessionId))
        {
            additional[sessionId] = new List<NIMIMMessageWrite>();
        }
        additional[sessionId].Add(message);
    }
}
