/*
 * Shows a spinning loading icon that closes itself after at most eight seconds. OnEnable resets
 * the countdown, and each Update subtracts the frame time and turns the icon. When the countdown
 * reaches zero, CloseLoading dispatches LOADING_HIDE, which is the one name LoadingMediator lists
 * as its interest.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;
public class LoadingPage :UIViewBase
{
    public const string NAME = "Loading";
    float showTime;
    Image loadingIcon;
    public LoadingPage()
    {
    }

	public void Awake()
	{
        useHistory = false;
        loadingIcon = transform.Find("LoadingIcon").GetComponent<Image>();
    }

    public void Start()
    {

    }

    public void OnEnable()
    {
        showTime = 8.0f;
    }

    public void Update()
    {
        showTime -= Time.deltaTime;
        if (showTime <= 0)
        {
            Debug.Log("显示最大时间到了");
            CloseLoading();
            return;
        }
        LoadingRotate(loadingIcon.gameObject);
    }


    public void LoadingRotate(GameObject go)
    {
        // Each call adds 10 degrees about z, whatever the frame time, so one full turn takes 36
        // frames.
        go.transform.Rotate(new Vector3(0, 0, 10));
    }

    public void CloseLoading()
    {
        QCMessageManager.instance.Dispatch(LoadingMediator.LOADING_HIDE, null);
    }
    

    public override void Init()
    {
        
    }
    public override void SetData(object data)
    {
        
    }

}
