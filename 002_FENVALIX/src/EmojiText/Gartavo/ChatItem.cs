/*
 * Component for one chat list entry. The item type and the Text node are set on the prefab, and
 * Text and TimeText both write to that same node.
 */
using UnityEngine;

namespace EmojiText.Gartavo
{
    /// <summary>
    /// 聊天列表里的一项（左、右气泡或时间），类型和文字节点在预制体上设定
    /// </summary>
    public class ChatItem : MonoBehaviour
    {
        [SerializeField]
        ChatItemType itemType;
        [SerializeField]
        UnityEngine.UI.Text contentText;

        public ChatItemType GetItemType
        {
            get { return itemType; }
        }

        /// <summary>
        /// 气泡文字
        /// </summary>
        public string Text
        {
            set { contentText.text = value; }
        }

        /// <summary>
        /// 时间文字
        /// </summary>
        public string TimeText
        {
            set { contentText.text = value; }
        }
    }
}
