using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

/// <summary>
///  houseCollectionPOP 界面
/// </summary>
public class HouseCollectionPOPPage : UIViewBase
{

    public const string NAME = "HouseCollectionPOP";
    //取消收藏房源弹框取消按钮
    public Button CancelBtn;
    //取消收藏房源弹框确定按钮
    public Button OKDownLoadBtn;
    //4D房源数据
    public Hotel hotel1;


    public void Awake()
    {
        // Keeps this popup out of the page history, so going back from it does not return to it.
        useHistory = false;
        //取消收藏房源弹框取消按钮
        CancelBtn = transform.Find("Image/ReInput").GetComponent<Button>();
        //取消收藏房源弹框确定按钮
        OKDownLoadBtn = transform.Find("Image/RetrievePassword").GetComponent<Button>();
    }

    public void Start()
    {
        //取消收藏房源弹框取消按钮
        CancelBtn.onClick.AddListener(OnCancelBtnClick);
        //取消收藏房源弹框确定按钮
        OKDownLoadBtn.onClick.AddListener(OnOKDownloadBtnClick);
    }

    //取消收藏房源弹框确定按钮点击方法
    private void OnOKDownloadBtnClick()
    {
        //发送取消收藏房源弹框确定按钮
        QCMessageManager.instance.Dispatch("housecollectionpop_okdownloadbtn_click", null, string.Empty);
    }

    //取消收藏房源弹框取消按钮点击方法
    private void OnCancelBtnClick()
    {
        //发送取消收藏房源弹框取消按钮 
        QCMessageManager.instance.Dispatch("housecollectionpop_cancelbtn_click", null, string.Empty);
    }

    public override void Init()
    {

    }

    /// <summary>
    /// A non-Hotel payload is ignored here, like HouseDetailsPage.SetData, which uses "as"
    /// and tolerates it.
    /// </summary>
    public override void SetData(object data)
    {
        //接受4D房源数据
        if (data == null || data is Hotel)
            hotel1 = (Hotel)data;
    }
}
