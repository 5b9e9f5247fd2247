/*
 * Drives the chat screen. Awake wires the buttons and the text field. Finished text and the add
 * button become send requests, which go through QCMessageManager under
 * ChatMediatorSeedChatMessage. Incoming message and time bubbles are drawn by a ChatItemManager on
 * the same GameObject. Typed text is cached in inputText and cleared only when ShowChatBubbles
 * gets a right-side message, so the send path and the display path meet there. The emoji and
 * microphone buttons only raise a prompt, and audio-button long presses are only logged by stage.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;


public class ChatPage : UIViewBase
{
    public const string NAME = "Chat";
    [SerializeField]
    private Text userNameTitle;
    [SerializeField]
    private Text userIdentity;
    [SerializeField] Button backBtn;
    [SerializeField] InputField inputField;
    [SerializeField] Button microphoneBtn;
    [SerializeField] Button emojiBtn;
    [SerializeField] Button addBtn;
    [SerializeField] LongPressButton audioButton;

    string inputText = string.Empty;
    /// <summary>
    /// Taken from the same GameObject in Awake. ShowChatBubbles, ShowTimeBubbles and BackButton all
    /// use it, so they need Awake to have run and the component to be present.
    /// </summary>
    EmojiText.Gartavo.ChatItemManager chatItemManager;
    bool isAudio;//是否是语音文件
    int testCount;


    public ChatPage()
    {

    }

    public void Awake()
    {
        chatItemManager = gameObject.GetComponent<EmojiText.Gartavo.ChatItemManager>();
        backBtn.onClick.AddListener(BackButton);
        microphoneBtn.onClick.AddListener(MicrophoneBtn);
        emojiBtn.onClick.AddListener(EmojiButton);
        addBtn.onClick.AddListener(AddBtn);
        // 长按监听
        audioButton.OnLongClick.AddListener(AudioButtonClick);
        // inputText的值结束时监听  
        inputField.onEndEdit.AddListener(info => {
            // Unity's InputField raises onEndEdit on submit and also when the field loses focus,
            // so leaving a non-blank field sends it too. The callback's string is ignored and
            // InputEnd reads the field again.
            InputEnd();
        });
    }
    void AudioButtonClick(LongPressCode code, float time)
    {
        // The long-press button reports one code per stage, with the press time in seconds. Each
        // stage is only logged here; nothing is recorded or sent.
        switch (code)
        {
            case LongPressCode.PRESS_START:
                Debug.LogError("开始录制！");
                break;
            case LongPressCode.TIME_SHORT:
                Debug.LogErrorFormat("时间太短了:{0}", time);
                break;
            case LongPressCode.NORMAL_TRIGGER:
                Debug.LogErrorFormat("正常时间:{0}", time);
                break;
            case LongPressCode.MAX_TRIGGER:
                Debug.LogErrorFormat("时间超长了:{0}", time);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Whitespace-only input is not sent, but the untrimmed text is what goes out. The field is
    /// cleared only in ShowChatBubbles, so typed text stays until the user's own bubble is shown.
    /// </summary>
    void InputEnd()
    {
        inputText = inputField.text;
        if (!string.IsNullOrEmpty(inputText.Trim()))
        {
            SendChatMessageVO sendMessage = new SendChatMessageVO();
            sendMessage.messageType = NimMessageType.Text;
            sendMessage.data = inputText;
            QCMessageManager.instance.Dispatch("ChatMediatorSeedChatMessage", sendMessage);
        }
    }
    void AddBtn()
    {
        // Only the message type is set and no data is attached; the handler of
        // ChatMediatorSeedChatMessage decides what follows.
        SendChatMessageVO sendMessage = new SendChatMessageVO();
        sendMessage.messageType = NimMessageType.Image;
        QCMessageManager.instance.Dispatch("ChatMediatorSeedChatMessage", sendMessage);
    }
    void EmojiButton()
    {
        QCMessageManager.instance.Dispatch("GlobalPromptMediator", "此功能暂未开放");
    }
    void MicrophoneBtn()
    {
        QCMessageManager.instance.Dispatch("GlobalPromptMediator", "此功能暂未开放");
    }
    void BackButton()
    {
        // Bubbles are recycled before the back request is dispatched, so the list is emptied while
        // this page is still the one being left.
        chatItemManager.RecycleItem();
        QCMessageManager.instance.Dispatch("ChatMediatorBackUp");


    }

    public void ShowChatBubbles(BackNimMessageVO content)
    {
        chatItemManager.CreatChatBubbleItem(content);
        // Only the user's own message (drawn on the right) clears the field and the cached text,
        // so a friend's message leaves a draft as it is.
        if (content.msgDirection == "MsgRight")
        {
            inputField.text = inputText = string.Empty;
        }
    }
    public void ShowTimeBubbles(string content)
    {
        chatItemManager.CreatChatTimeItem(content);
    }

    public override void Init()
    {

    }

    public override void SetData(object data)
    {

    }
    /// <summary>
    /// Writes the given strings straight into the header title and identity labels.
    /// </summary>
    public void ChangeUserInfo(string name,string identity)
    {
        userNameTitle.text = name;
        userIdentity.text = identity;
    }


    void OnDestroy()
    {

    }
}
