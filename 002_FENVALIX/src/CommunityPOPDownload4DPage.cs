/*
 * Popup with cancel and download buttons found under its Image child. Each click dispatches a
 * message name that equals a CommunityPOPDownload4DMediator constant. Init and SetData are empty,
 * so nothing on the popup comes from data.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class CommunityPOPDownload4DPage : UIViewBase
{
    public const string NAME = "CommunityPOPDownload4D";

    public Button CanelBtn; //返回
    public Button DownloadBtn;
    public CommunityPOPDownload4DPage()
    {

    }

    public void Awake()
    {
        // Of the pages here, only this popup switches off useHistory from UIViewBase.
        useHistory = false;
        CanelBtn = transform.Find("Image/CanelBtn").GetComponent<Button>();
        if (CanelBtn != null)
        {
            CanelBtn.onClick.AddListener(OnCanelBtn);
        }



        DownloadBtn = transform.Find("Image/DownloadBtn").GetComponent<Button>();
        if (DownloadBtn != null)
        {
            DownloadBtn.onClick.AddListener(OnDownloadBtn);
        }


    }

    private void OnDownloadBtn()
    {
        QCMessageManager.instance.Dispatch("communitypopdownload4d_download_click");
    }

    private void OnCanelBtn()
    {
        QCMessageManager.instance.Dispatch("communitypopdownload4d_canel_click");
    }



    // Use this for initialization
    public void Start()
    {
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {

    }
}
