/*
 * In-app log console. Awake points DebugConsole's log delegates at this page, so log, warning and
 * error calls append coloured text to ContentTxt. Init shows the switch button only when
 * DebugConsole.openDebug is set, then clears and hides the log panel. The switch button toggles
 * the panel and can be dragged around the screen.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DebugPage : UIViewBase, IBeginDragHandler, IDragHandler, IEndDragHandler {
    public const string NAME = "Debug";

    public Button SwitchBtn;
    public UnityEngine.GameObject ContentObject;
    public Button ClearBtn;
    public Text ContentTxt;
    private int counter = 0;
    /// <summary>
    /// Cap on the characters counted since the last clear. Reaching it wipes the text before the
    /// next entry is appended.
    /// </summary>
    private int maxCharacters = 20000;

    public void Awake() {
        SwitchBtn = transform.Find("SwitchBtn").GetComponent<Button>();
        SwitchBtn.onClick.AddListener(OnSwitchBtnClick);
        ClearBtn = transform.Find("ContentObject/ClearBtn").GetComponent<Button>();
        ClearBtn.onClick.AddListener(ClearLog);
        ContentObject = transform.Find("ContentObject").gameObject;
        ContentTxt = transform.Find("ContentObject/Viewport/Content/ContentTxt").GetComponent<Text>();
        // These assignments redirect DebugConsole output here, so anything logged before this
        // Awake runs does not reach this page.
        DebugConsole.DebugLog = DebugLog;
        DebugConsole.DebugLogAssert = DebugLogAssert;
        DebugConsole.DebugLogError = DebugLogError;
        DebugConsole.DebugLogException = DebugLogException;
        DebugConsole.DebugLogWarning = DebugLogWarning;
        useHistory = false;
    }

    public override void Init() {
        if (DebugConsole.openDebug) {
            ShowSwitchBtn();
        } else {
            HideSwitchBtn();
        }
        ClearLog();
        HideContentText();
    }

    public void DebugLog(object[] value) {
        AddLog(UnityEngine.LogType.Log, value);
    }

    public void DebugLogAssert(object obj, string message) {

    }

    public void DebugLogError(object[] value) {
        AddLog(UnityEngine.LogType.Error, value);
    }

    public void DebugLogException(System.Exception ex) {
        AddLog(UnityEngine.LogType.Exception, ex);
    }

    public void DebugLogWarning(object[] value) {
        AddLog(UnityEngine.LogType.Warning, value);
    }

    public void OnSwitchBtnClick() {
        // The switch goes by the panel's own active state, so it stays in step after Init hides
        // the panel.
        if (ContentObject.activeSelf) {
            HideContentText();
        } else {
            ShowContentText();
        }
    }

    public void ShowSwitchBtn() {
        SwitchBtn.gameObject.SetActive(true);
    }

    public void HideSwitchBtn() {
        SwitchBtn.gameObject.SetActive(false);
    }

    public void ShowContentText() {
        ContentObject.gameObject.SetActive(true);
    }

    public void HideContentText() {
        ContentObject.gameObject.SetActive(false);
    }

    public void AddLog(UnityEngine.LogType type, System.Exception ex) {
        var log = "<color=" + DebugConsole.LogColor[type] + ">" + UnityEngine.JsonUtility.ToJson(ex) + "</color>";
    }

    public void AddLog(UnityEngine.LogType logType, object[] values) {
        var content = DebugConsole.GetColorTxt(logType, values);
        counter += content.Length;
        // Example: at 19,900 counted characters, a 200-character entry brings the count to 20,100.
        // The text is cleared first, and the new entry is left as the only content.
        if (counter >= maxCharacters) {
            ClearLog();
        }
        ContentTxt.text += content;
    }

    public void ClearLog() {
        counter = 0;
        ContentTxt.text = string.Empty;
    }

    public void OnBeginDrag(PointerEventData eventData) {
        SetDraggedPosition(eventData);
    }

    public void OnDrag(PointerEventData eventData) {
        SetDraggedPosition(eventData);
    }

    public void OnEndDrag(PointerEventData eventData) {
        SetDraggedPosition(eventData);
    }

    /// <summary>
    /// Every drag phase moves the switch button, not the page, to the pointer projected onto the
    /// button's plane. If the projection fails, the button stays where it is.
    /// </summary>
    private void SetDraggedPosition(PointerEventData eventData) {
        UnityEngine.RectTransform rt = SwitchBtn.gameObject.GetComponent<UnityEngine.RectTransform>();
        UnityEngine.Vector3 globalMousePos;
        if (UnityEngine.RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalMousePos)) {
            rt.position = globalMousePos;
        }
    }
}
