/*
 * Map page view: Awake looks up the back button and the top bar, and Start wires the back button
 * to dispatch the notification that NavMapMediator listens for.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class NavMapPage : UIViewBase
{
    public new const string NAME = "NavMap";
    public Button BackBtn;
    public RectTransform TopHeight;
    public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        TopHeight = transform.Find("Top").GetComponent<RectTransform>();
    }
    public void Start()
    {
        BackBtn.onClick.AddListener(OnBackBtnClick);   
    }
    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(NavMapMediator.NAVMAP_BACKBTN, null, string.Empty);
    }
    public override void Init()
    {
    }
    public override void SetData(object data)
    {
    }
}
