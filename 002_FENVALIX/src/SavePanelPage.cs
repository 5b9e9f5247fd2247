/*
 * Collects a title for the current house view and sends it, with the cover Url given in SetData,
 * as a save request to the mediator.
 */
using UnityEngine;
using RALNOZA;
using RALNOZA.Core.Manager;
using UnityEngine.UI;

public class SavePanelPage : UIViewBase
{
    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public const string NAME = "SavePanel";

    public InputField saveText;
    public Button saveButton;
	public string Url;

    public void Awake()
    {
        useHistory = false;
    }
    public void Start()
    {
        // Both widgets are found by scene path or name in Start, so they must exist and be active
        // when the page starts.
        saveText = GameObject.Find("SavePanelPage(Clone)/SavePanelImage/InputField").GetComponent<InputField>();
        saveButton = GameObject.Find("Save").GetComponent<Button>();
        saveButton.onClick.AddListener(OnSaveButtonClick);//监听保存按钮按下，调用保存房屋信息到远端的函数。

    }

    public override void Init()
    {
        Debug.Log("SavePanelPage");
    }
    public override void SetData(object data)
    {
       // Stores the entry data as text; null data throws here.
       Url = data.ToString();
		
    }
    /// <summary>
    /// 监听保存按钮，保存房屋信息到服务器接口。
    /// </summary>
    private void OnSaveButtonClick()
    {
        // An empty string still passes this check and is sent as the title.
        if (saveText.text!=null)
        {
            DebugConsole.Log(saveText.text);  //输出保存文字 

			//发送保存房屋信息，带入房屋数据、房屋Url（截图的本地路径）
			SaveDtaVO SaveVO = new SaveDtaVO()
				{
					data=saveText.text,
					Url = Url
				};
			QCMessageManager.instance.Dispatch(SavePanelMediator.SavePanel_SaveHouseData_Click, SaveVO, string.Empty);            //发送保存房屋消息，带入保存在我的日志的消息。
            
        }

    }

    
}
