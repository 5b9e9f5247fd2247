/*
 * Drives a five-button bottom tab bar. Each button click is sent as a named message through
 * QCMessageManager to "NagationMediator", and the page restyles itself when told which tab is
 * current. ReshTab takes one of those same message names, while SetData takes a ShowNagationVO
 * that also decides whether the bar is shown. Both paths share CurrentTab and go through
 * RestOriginal: they first dim the tab stored in CurrentTab, then replace CurrentTab and highlight
 * the new one. ReshTip separately toggles a badge under the Friend button.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;

public class NagationPage : UIViewBase
{
	public const string NAME = "Nagation";
	private Button Message_Btn;
	private Button Friend_Btn;
	private Button MyHome_Btn;
	private Button Find_Btn;
	private Button My_Btn;
    private Transform MaskPanel;
    private Transform DownPanel;
    private Image Tip;
	/// <summary>
	/// CurrentTab
	/// </summary>
	private	NagationTab		CurrentTab;

	/// <summary>
	/// 构造函数
	/// </summary>
	public NagationPage() { }
	/// <summary>
	/// awake.
	///组件初始化　初始化该页面对应的数据
	/// </summary>
	/// <returns>没有返回值</returns>
	public void Awake()
	{
		useHistory = false;
		// All lookups are paths under "Down". Each button is expected to have an Image as child 0
		// and a Text as child 1, which RestOriginal relies on.
		Message_Btn = transform.Find("Down/Message").GetComponent<Button> ();
		Friend_Btn = transform.Find("Down/Friend").GetComponent<Button> ();
		MyHome_Btn = transform.Find("Down/MyHome").GetComponent<Button> ();
		Find_Btn = transform.Find("Down/Find").GetComponent<Button> ();
		My_Btn = transform.Find("Down/My").GetComponent<Button> ();
        // Tip sits under the Friend button, so the badge that ReshTip toggles appears on that tab.
        Tip = transform.Find("Down/Friend/Tip").GetComponent<Image>();
        DownPanel = transform.Find("Down");
        MaskPanel = transform.Find("Down/MaskPanel");
        // The page starts hidden. Unity runs Start only once the object is active, so the click
        // listeners are added the first time the page is shown.
        gameObject.SetActive (false);
	}
	/// <summary>
	///  Start
	/// </summary>
	/// <returns>没有返回值</returns>
	public void Start()
	{
		// Buttons whose Button component was not found are skipped. Each listener only forwards to
		// the matching *_Click method.
		if(Message_Btn != null)
		{
			Message_Btn.onClick.AddListener (delegate() {
				Message_Click ();
			});
		}
		if(Friend_Btn != null)
		{
			Friend_Btn.onClick.AddListener (delegate() {
				Friend_Click ();
			});
		}
		if(MyHome_Btn != null)
		{
			MyHome_Btn.onClick.AddListener (delegate() {
				MyHome_Click ();
			});
		}
		if(Find_Btn != null)
		{
			Find_Btn.onClick.AddListener (delegate() {
				Find_Click ();
			});
		}
		if(My_Btn != null)
		{
			My_Btn.onClick.AddListener (delegate() {
				My_Click ();
			});
		}
	}
	/// <summary>
	/// 初始化这个页面
	/// </summary>
	/// <returns>没有返回值</returns>
	public override void Init ()
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// 刷新当前选中的页签
	/// </summary>
	/// <returns>没有返回值</returns>
	/// <param name="name">Name.</param>
	public void ReshTab(string name)
	{
        // The previous tab is dimmed first. If name matches none of the cases, CurrentTab is kept
        // but stays dimmed, so no tab looks selected.
        RestOriginal(false);
        switch (name)
		{
			// The case labels are the names the click handlers dispatch. For example, tapping Find
			// sends "NagationMediatorfind_click", and passing that string here makes FindTab
			// current and highlighted.
			case "NagationMediatormessage_click":
				CurrentTab = NagationTab.MessageTab;
                    RestOriginal(true);
                break;
			case "NagationMediatorfriend_click":
				CurrentTab = NagationTab.FriendTab;
                    RestOriginal(true);
                break;
			case "NagationMediatormyhome_click":
				CurrentTab = NagationTab.MyHomeTab;
                    RestOriginal(true);
                break;
			case "NagationMediatorfind_click":
				CurrentTab = NagationTab.FindTab;
                    RestOriginal(true);
                break;
			case "NagationMediatormy_click":
				CurrentTab = NagationTab.MyTab;
                    RestOriginal(true);
                break;
		}
	}

    public void ReshTip(int state)
    {
        // Any positive value shows the badge; zero or a negative value hides it.
        if(state > 0)
        {
            Tip.gameObject.SetActive(true);
        }
        else
        {
            Tip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Show true applies the "_default" sprite and the label colour (46,86,86)/255, about (0.18,
    /// 0.34, 0.34). False applies the "_disabled" sprite and gray 140/255, about 0.55 per channel.
    /// Only the tab in CurrentTab is touched, so callers must dim before changing CurrentTab and
    /// highlight after.
    /// </summary>
    private void RestOriginal( bool Show)
    {
        // Before any SetData or matching ReshTab call, CurrentTab holds the enum's default value.
        // A value with no case here changes nothing.
        switch (CurrentTab)
        {
            case NagationTab.MessageTab:
                if (Show)
                {
                    Message_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_xiaoxi_default");
                    Message_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(46 / 255f, 86 / 255f, 86 / 255f, 255 / 255f);
                }
                else
                {
                    Message_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_xiaoxi_disabled");
                    Message_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(140 / 255f, 140 / 255f, 140 / 255f, 255 / 255f);
                }
                    break;
            case NagationTab.FriendTab:
                if (Show)
                {
                    Friend_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(46 / 255f, 86 / 255f, 86 / 255f, 255 / 255f);
                    Friend_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_qiyou_default");
                }
                else
                {
                    Friend_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_qiyou_disabled");
                    Friend_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(140 / 255f, 140 / 255f, 140 / 255f, 255 / 255f);
                }
                break;
            case NagationTab.MyHomeTab:
                if (Show)
                {
                    MyHome_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(46 / 255f, 86 / 255f, 86 / 255f, 255 / 255f);
                    MyHome_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_evmedorwojia_default");
                }
                else
                {
                    MyHome_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(140 / 255f, 140 / 255f, 140 / 255f, 255 / 255f);
                    MyHome_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_evmedorwojia_disabled");
                }
                break;
            case NagationTab.FindTab:
                if (Show)
                {
                    Find_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(46 / 255f, 86 / 255f, 86 / 255f, 255 / 255f);
                    Find_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_faxian_default");
                }
                else
                {
                    Find_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(140 / 255f, 140 / 255f, 140 / 255f, 255 / 255f);
                    Find_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_faxian_disabled");
                }
                break;
            case NagationTab.MyTab:
                if (Show)
                {
                    My_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(46/255f, 86/255f, 86/255f, 255/255f);
                    My_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_wode_default");
                }
                else
                {
                    My_Btn.transform.GetChild(1).GetComponent<Text>().color = new Color(140/ 255f, 140 / 255f, 140 / 255f, 255 / 255f);
                    My_Btn.transform.GetChild(0).GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/tab_icon_wode_disabled");
                }
                break;
        }
    }
	/// <summary>
	/// 带参数的初始化跳转 如含vo开头就表示用vo传值时的初始化跳转
	/// </summary>
	/// <returns>没有返回值</returns>
	/// <param name="data">Data.</param>
	public override void SetData(object data)
	{
        // data must be a ShowNagationVO. Otherwise the as cast yields null, and ReshUI reads vo's
        // members without a null check.
        ShowNagationVO vo = data as ShowNagationVO;
        ReshUI(vo);
	}

    private void ReshUI(ShowNagationVO vo)
    {
        // The tab that was current before is dimmed, then CurrentTab is replaced.
        RestOriginal(false);
        CurrentTab = vo.CurrentTab;
        if (vo.Activeing)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
        // When Activeing is false, the new tab is left dimmed as well, so a hidden bar keeps no
        // highlighted tab.
        RestOriginal(vo.Activeing);
    }

    private void Message_Click()
	{
		// Each click handler sends only a message name with null data to "NagationMediator". The
		// tab's look changes only on a later ReshTab or SetData call.
		QCMessageManager.instance.Dispatch("NagationMediatormessage_click", null, "NagationMediator");
	}

	private void Friend_Click()
	{
		QCMessageManager.instance.Dispatch("NagationMediatorfriend_click", null, "NagationMediator");
	}

	private void MyHome_Click()
	{
		QCMessageManager.instance.Dispatch("NagationMediatormyhome_click", null, "NagationMediator");
	}

	private void Find_Click()
	{
		QCMessageManager.instance.Dispatch("NagationMediatorfind_click", null, "NagationMediator");
	}

	private void My_Click()
	{
		QCMessageManager.instance.Dispatch("NagationMediatormy_click", null, "NagationMediator");
	}

}
