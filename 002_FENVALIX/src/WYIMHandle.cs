/*
 * Turns static flags into message-manager dispatches on Unity's update: other code sets the flags,
 * and each frame every set flag is cleared and sends one dispatch.
 */
using UnityEngine;
using RALNOZA.Core.Manager;

public class WYIMHandle : MonoBehaviour
{
    public static bool IM_LOGIN_RESULT = false;
    public static bool IM_CHAT_MESSAGE_RESULT = false;
    public static bool IM_RECEIVE_CHAT_RESULT = false;
    /// <summary>
    /// Text sent with the receive-chat dispatch; it is not cleared afterwards, so it holds the last
    /// message.
    /// </summary>
    public static string IM_RECEIVE_CHAT_RESULT_MESSAGE = string.Empty;

    void Update()
    {
        if(IM_LOGIN_RESULT)
        {
            // Cleared before dispatching, so if a handler sets the flag again it fires on the next
            // frame instead of being lost.
            IM_LOGIN_RESULT = false;
            QCMessageManager.instance.Dispatch("ui_show_view", "Chat", "LayerUI");
        }

        if(IM_CHAT_MESSAGE_RESULT)
        {
            IM_CHAT_MESSAGE_RESULT = false;
            QCMessageManager.instance.Dispatch("ChatMediatorSeedChatMessageCallback");
        }

        if (IM_RECEIVE_CHAT_RESULT)
        {
            IM_RECEIVE_CHAT_RESULT = false;
            QCMessageManager.instance.Dispatch("ChatMediatorReceiveChatMessageCallback", IM_RECEIVE_CHAT_RESULT_MESSAGE);
        }
    }
}
