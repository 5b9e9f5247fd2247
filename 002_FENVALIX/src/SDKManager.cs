/*
 * Bridges the Unity app to native code and ShareSDK on Android and iOS. Outgoing requests for
 * location, payment, contacts, QR scanning, map display and markers, system bars, third-party
 * login and sharing check Application.platform. Each then calls either a static method on the
 * Android activity cached in jo or the matching iOS extern; other platforms mostly do nothing,
 * except location, which answers with a fixed string. Native results come back as strings to the
 * public Back methods, which parse them and pass them to caller-assigned Action fields or send
 * PureMVC notifications. Start must run first, because it fills jo and hooks the ShareSDK
 * handlers.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using PureMVC.Patterns;
using System.Collections.Generic;
using System;
using LitJson;
using cn.sharesdk.unity3d;
using PureMVC.Interfaces;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Net.Sockets;
using PureMVC.Core;
using RALNOZA.Core.Manager;

/// <summary>
/// SDK管理器，处理unity与native的交互
/// </summary>
public class SDKManager : TMonoSingleton<SDKManager>
{
    /// <summary>
    /// Holds the latest third-party login data. It is created in Start and refilled by
    /// BackAuthResultHandler on each successful authorization.
    /// </summary>
    private Userinfo M_userinfo;

    //android调用
    AndroidJavaObject jo;

    //sharesdk
    [HideInInspector]
    public ShareSDK shareSDK;

    [HideInInspector]
    public Location current;

    public Text JustForTestText;

    #region ios 导入方法
    /// <summary>
    /// iOS functions linked from the app binary under __Internal. Each has an Android counterpart
    /// of the same name called through jo, though IsShowMap takes different final arguments on the
    /// two platforms.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void PayAli(string info);

    [DllImport("__Internal")]
    public static extern void PayWx(string info);

    [DllImport("__Internal")]
    public static extern void GetAddressBookFromNative();

    [DllImport("__Internal")]
    public static extern void OpenCameraAndScan();

    [DllImport("__Internal")]
    public static extern void GetLocationFromNative();

    [DllImport("__Internal")]
    public static extern void IsShowMap(bool isShow, string height, string topDistance, string markers, string screenHeight);

    [DllImport("__Internal")]
    public static extern void AddNearByMarkers(string info);

    [DllImport("__Internal")]
    public static extern void aliAuth(string s);

    [DllImport("__Internal")]
    public static extern void wxAuth();

    [DllImport("__Internal")]
    public static extern void RemoveAllNearByMarkers();

    [DllImport("__Internal")]
    public static extern void RemoveNearByMarker(string id);

    [DllImport("__Internal")]
    public static extern void RemoveNearByMarkers(string ids);

    #endregion
    /// <summary>
    /// Both flags are static and used only on Android. isLoaded becomes true once the map has been
    /// shown. isMapHadLoaded tracks whether the map is shown now and gates requests to close it.
    /// </summary>
    static bool isLoaded = false;
    static bool isMapHadLoaded = false;
    /// <summary>
    /// Sets Instance when the component wakes, so other scripts can reach this component before its
    /// Start runs.
    /// </summary>
    public override void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Keeps this object alive across scene loads, and with it the ShareSDK component and the
        // handler subscriptions.
        DontDestroyOnLoad(gameObject);
        // The ShareSDK component must sit on the same GameObject, because RegisterSDKMes
        // subscribes to it right after.
        shareSDK = transform.gameObject.GetComponent<ShareSDK>();
        if (Application.platform == RuntimePlatform.Android)
        {
            // Caches the current Android activity. Every Android call in this class goes through
            // jo, so none of them work before this runs.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            //获取Activity
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The user data object is created before the handlers are hooked, since
        // BackAuthResultHandler writes into M_userinfo.
        InitUserData();
        RegisterSDKMes();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitUserData()
    {
        M_userinfo = new Userinfo();
    }

    /// <summary>
    /// 监听sdk
    /// </summary>
    private void RegisterSDKMes()
    {
        DebugConsole.Log("RegisterSDKMes");
        // Authorization, user-info and share results from ShareSDK arrive through these three
        // handlers. Nothing unsubscribes them while this object lives.
        shareSDK.authHandler += BackAuthResultHandler;
        shareSDK.showUserHandler += BackUserInfoFromThirdPlatform;
        shareSDK.shareHandler += BackShareResultHandler;
    }

    /// <summary>
    /// 初始化高德的地图信息
    /// </summary>
    public void InitGaoDeLocation()
    {
        // Starts a location request. The answer arrives later through BackLocationToUnity rather
        // than as a return value.
        GetLocation();
    }

    /// <summary>
    /// 从native获取地理位置信息
    /// </summary>
    public void GetLocation()
    {
        DebugConsole.Log("ShowLocation");
        if (Application.platform == RuntimePlatform.Android)
        {
            // On device the result comes back asynchronously as a string message to
            // BackLocationToUnity.
            jo.CallStatic("GetLocationFromNative");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GetLocationFromNative();
        }
        else
        {
            // Other platforms, such as the editor, answer at once with a fixed string in the
            // lat,lon,code form that ParseLocation reads. The callback therefore fires
            // synchronously inside this call.
            BackLocationToUnity("39.90403,116.407525,010");
        }
    }



    /// <summary>
    /// 支付宝
    /// </summary>
    /// <param name="s"></param>
    public void Pay(string PayString)
    {
        DebugConsole.Log("申请Pay：" + PayString);
        if (Application.platform == RuntimePlatform.Android)
        {
            // Android failures are caught and logged, and no payment callback fires for them. On
            // platforms other than Android and iOS the method does nothing.
            try
            {
                jo.CallStatic("PayAli", PayString);
            }
            catch (System.Exception ex)
            {
                DebugConsole.LogError("充值失败：" + ex.Message);
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            PayAli(PayString);
        }
    }

    /// <summary>
    /// 微信
    /// </summary>
    public void PayWX(BackRechargeVO vo)
    {
        DebugConsole.Log("申请Paywx");
        string s = string.Empty;
        if (vo != null)
        {
            // Builds a JSON object from the prepay fields. Each value goes through ToString, so
            // fields of any type end up as JSON strings.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("appid", "YOUR_WECHAT_APP_ID");
            dic.Add("partnerid", vo.partnerid.ToString());
            dic.Add("noncestr", vo.noncestr.ToString());
            dic.Add("package", vo.package.ToString());
            dic.Add("prepayid", vo.prepayid.ToString());
            dic.Add("sign", vo.sign.ToString());
            dic.Add("timestamp", vo.timestamp.ToString());
            s = MiniJSON.jsonEncode(dic);
        }
        else
        {
            DebugConsole.Log("传入的消息为空");
            // A null order returns here, before any native call.
            return;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                // The same JSON string is passed to the Android static method or the iOS extern,
                // depending on the platform.
                jo.CallStatic("PayWx", s);
            }
            catch (System.Exception ex)
            {
                DebugConsole.LogError("充值失败：" + ex.Message);
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            PayWx(s);
        }
    }

    /// <summary>
    /// ali授权
    /// </summary>
    public void AliAuth(string authInfo = null)
    {
        // A null authInfo, which is the default, makes the method do nothing on every platform.
        if (authInfo != null)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                jo.CallStatic("aliAuth", authInfo);
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                aliAuth(authInfo);
            }
        }
    }

    /// <summary>
    /// wx授权
    /// </summary>
    [Obsolete("微信授权用shareSDK")]
    public void WxAuth()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            jo.CallStatic("wxAuth");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            wxAuth();
        }
    }

    /// <summary>
    /// 请求通讯录
    /// </summary>
    public void GetAddress()
    {
        DebugConsole.Log("请求通讯录，BackAddressBookToUnity");
        if (Application.platform == RuntimePlatform.Android)
        {
            jo.CallStatic("GetAddressBookFromNative");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GetAddressBookFromNative();
        }
    }

    /// <summary>
    /// 获取二维码信息
    /// </summary>
    public void GetORInfo()
    {
        DebugConsole.Log("getORInfo");
        if (Application.platform == RuntimePlatform.Android)
        {
            jo.CallStatic("OpenCameraAndScan");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OpenCameraAndScan();
        }
    }

    /// <summary>
    /// 展示高德地图(注：如果发现调用native地图错乱，则说明native地图未加载出来，则不会去隐藏，只会显示新的mark)
    /// </summary>
    /// <param name="isShow"></param>
    /// <param name="height"></param>
    /// <param name="topDistance"></param>
    /// <param name="markers"></param>
    public void IsShowGaoDeMap(bool isShow, string height, string topDistance, string markers = null,bool showLocationMarker = false)
    {
        DebugConsole.Log("IsShowGaoDeMap:isShow:" + isShow + ",height:" + height + ",Top:" + topDistance + "lat:" + markers);
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android, a close request while the map is not shown is refused with a warning, so
            // no native call happens.
            if (!isMapHadLoaded && !isShow)
            {
                DebugConsole.LogWarning("在地图未加载出来的时候调用关闭地图！！！");
                return;
            }

            /*在android上面如何是需要关闭地图的话，就把附近的人详情标记去掉，如果不去掉下次则不会开启该地图*/
            if (!isShow)
            {
                // Errors from marker removal are only logged, so the hide request below still goes
                // out.
                try
                {
                    RemoveNativeAllNearByMarkers();
                }
                catch (System.Exception ex)
                {
                    DebugConsole.Log(" remove is error:" + ex.Message);
                }
            }
            // Android gets showLocationMarker as the last argument. markers may be null when only
            // showing or hiding.
            jo.CallStatic("IsShowMap", isShow, height, topDistance, markers, showLocationMarker);
            // isMapHadLoaded follows the latest request, while isLoaded stays true once any show
            // has happened.
            isMapHadLoaded = isShow;
            if (isShow)
                isLoaded = true;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // iOS gets Unity's screen height in pixels as a string in place of the Android
            // showLocationMarker flag, so that flag has no effect there. The iOS branch also skips
            // the loaded-state checks and marker removal.
            int h = Screen.height;
            DebugConsole.Log("获取到屏幕的高度：" + h);
            IsShowMap(isShow, height, topDistance, markers, h.ToString());
        }
    }

    /// <summary>
    /// 测试添加markers
    /// </summary>
    public void AddNearByMarkers()
    {
        // Sends two fixed sample markers, encoded as a JSON array of objects with lat, lon, msg,
        // allcount, id and remaincount keys. Numbers stay numeric, and the count and id values are
        // strings.
        DebugConsole.Log("HideFloatingView");
        Hashtable hash = new Hashtable();
        hash.Add("lat", 39.902); hash.Add("lon", 116.4025); hash.Add("msg", "自定addsg");
        hash.Add("allcount", "100"); hash.Add("id", "999"); hash.Add("remaincount", "99");
        Hashtable hash2 = new Hashtable();
        hash2.Add("lat", 39.0900); hash2.Add("lon", 116.0400); hash2.Add("msg", "自定义000Msg2");
        hash2.Add("allcount", "100"); hash2.Add("id", "998"); hash2.Add("remaincount", "99");
        ArrayList array = new ArrayList();
        array.Add(hash);
        array.Add(hash2);
        string s = MiniJSON.jsonEncode(array);
        if (Application.platform == RuntimePlatform.Android)
        {
            jo.CallStatic("AddNearByMarkers", s);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AddNearByMarkers(s);
        }
    }

    /// <summary>
    /// 移除所有native的markes
    /// </summary>
    public void RemoveNativeAllNearByMarkers()
    {
        DebugConsole.Log("RemoveAllNearByMarkers");
        if (Application.platform == RuntimePlatform.Android)
        {
            // Also called from IsShowGaoDeMap before hiding the Android map.
            jo.CallStatic("RemoveAllNearByMarkers");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            RemoveAllNearByMarkers();
        }
    }

    /// <summary>
    /// 根据传入的ID移除Marker
    /// </summary>
    /// <param name="id"></param>
    public void RemoveNativeNearByMarker(string id)
    {
        DebugConsole.Log("RemoveNearByMarker:" + id);
        if (Application.platform == RuntimePlatform.Android)
        {
            jo.CallStatic("RemoveNearByMarker", id);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            RemoveNearByMarker(id);
        }
    }

    /// <summary>
    /// 传入id集合,根据传入的ID集合数据（josn字符对象）
    /// </summary>
    /// <param name="info"></param>
    public void RemoveNativeNearByMarkers(string ids)
    {
        DebugConsole.Log("RemoveNearByMarkers:" + ids);
        if (Application.platform == RuntimePlatform.Android)
        {
            // ids is passed through unchanged as a JSON text of the ids to remove.
            jo.CallStatic("RemoveNearByMarkers", ids);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            RemoveNearByMarkers(ids);
        }
    }

    /// <summary>
    /// 是否显示原生的标题栏和状态栏
    /// </summary>
    public void SetNativeBar(bool isShow)
    {
        // Only Android is handled; on other platforms the call does nothing. The navigation bar is
        // switched first, then the status bar is set to the same visibility.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (isShow) ShowNativeBar();
            else HideNativeBar();
            SetStatusBar(isShow);
        }
    }
    //隐藏native导航栏
    void HideNativeBar()
    {
        jo.CallStatic("HideNavigationBar");
    }
    /// <summary>
    /// 隐藏状态栏
    /// 例子：手动弹出输出法时，需要保证输出法的完整查看，这时需要隐藏状态栏，使用这段代码把状态栏隐藏
    /// </summary>
    /// <param name="isShow"></param>
    void SetStatusBar(bool isShow)
    {
        jo.CallStatic("SetStatusBarVisible", isShow);
    }
    //显示native导航栏
    void ShowNativeBar()
    {
        jo.CallStatic("ShowNavigationBar");
    }

    #region shareSDK

    /// <summary>
    /// 第三方登录授权
    /// </summary>
    /// <param name="type">1.微信 2.微博 3.qq</param>
    public void GetAuthFromThirdPlatform(PlatformType platform)
    {
        DebugConsole.Log("GetAuthFromThirdPlatform:" + platform.ToString());
        DebugConsole.Log("GetAuthFromThirdPlatform:" + platform.ToString());
        // The loading overlay stays up until a handler hides it. BackAuthResultHandler hides it
        // only on non-success results, so after a successful authorization the overlay remains
        // while the login request is sent.
        IsShowLoading(true);
        shareSDK.Authorize(platform);
    }

    /// <summary>
    /// 第三方登录获取用户信息
    /// </summary>
    /// <param name="type"></param>
    public void GetUserInfoFromThirdPlatform(PlatformType platform)
    {
        DebugConsole.Log("GetUserInfoFromThirdPlatform:" + platform.ToString());
        DebugConsole.Log("GetUserInfo:" + platform.ToString());
        // BackUserInfoFromThirdPlatform hides the overlay whatever the result state.
        IsShowLoading(true);
        shareSDK.GetUserInfo(platform);
    }

    /// <summary>
    /// 第三方平台分享
    /// </summary>
    /// <param name="shareInfo"></param>
    public void ShareToThirdPlatform(ShareInfo shareInfo)
    {
        DebugConsole.Log("ShareToThirdPlatform:");
        ShareContent content = new ShareContent();
        if (shareInfo != null)
        {
            // Inside this branch shareInfo is non-null, so each conditional picks the field.
            // contentType is passed as an int to SetShareType.
            content.SetText(shareInfo == null ? null : shareInfo.text);
            content.SetImageUrl(shareInfo == null ? null : shareInfo.imageUrl);
            content.SetTitle(shareInfo == null ? null : shareInfo.title);
            content.SetTitleUrl(shareInfo == null ? null : shareInfo.titleUrl);
            content.SetSite(shareInfo == null ? null : shareInfo.site);
            content.SetSiteUrl(shareInfo == null ? null : shareInfo.siteUrl);
            content.SetUrl(shareInfo == null ? null : shareInfo.url);
            content.SetComment(shareInfo == null ? null : shareInfo.comment);
            content.SetShareType((int)shareInfo.contentType);
        }
        else
        {
            DebugConsole.LogError("shareInfo is Null");
            return;
        }
        // The result of the share comes back in BackShareResultHandler.
        shareSDK.ShareContent(shareInfo.platformType, content);
    }

    /// <summary>
    /// 回调获取用户信息
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    private void BackUserInfoFromThirdPlatform(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        DebugConsole.Log("BackUserInfoFromThirdPlatform,ID:" + reqID + ",STATE:" + state.ToString() + ",Platform:" + type.ToString());
        // The overlay is removed first, so every response state, including unknown ones, clears
        // it.
        IsShowLoading(false);
        if (state == ResponseState.Success)
        {
            DebugConsole.Log("authorize success !");
        }
        else if (state == ResponseState.Fail)
        {
            DebugConsole.Log("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            DebugConsole.Log("cancel !");
        }
    }
    public void TEST()
    {
        // Fetches AppProxy from the PureMVC facade by name and sends an empty ThirdRegVO through
        // it.
        AppProxy a = (AppProxy)Facade.Instance.RetrieveProxy("AppProxy");

        ThirdRegVO vo = new ThirdRegVO();

        a.Send_ThirdLogin(vo);
    }
    /// <summary>
    /// 回调授权的结果
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    private void BackAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        DebugConsole.Log("ID:" + reqID + ",STATE:" + state.ToString() + ",Platform:" + type.ToString());

        // On success the raw result is mapped into M_userinfo.regVO and sent on as a third-party
        // login. The loading overlay is not removed in this branch.
        if (state == ResponseState.Success)
        {
            print("authorize success !");
            M_userinfo.SetPlatformData(type, result);//分平台保存用户数据
            //拿到用户数据发送到后台
            AppProxy a = (AppProxy)Facade.Instance.RetrieveProxy("AppProxy");
            // The proxy is looked up by its registered name on each call, so the AppProxy must
            // already be registered with the facade.
            a.Send_ThirdLogin(M_userinfo.regVO);
        }
        else if (state == ResponseState.Fail)
        {
            IsShowLoading(false);
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            IsShowLoading(false);
            print("cancel !");
        }
        else
        {
            IsShowLoading(false);
        }
    }

    /// <summary>
    /// 回调分享的结果
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    private void BackShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        // The whole result table is logged as JSON before the state is checked.
        DebugConsole.Log("ID:" + reqID + ",STATE:" + state.ToString() + ",Platform:" + type.ToString() + ",result:" + MiniJSON.jsonEncode(result));
        if (state == ResponseState.Success)
        {
            print("authorize success !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    #endregion

    /// <summary>
    /// native回调选中的id(INative3专用)
    /// </summary>
    /// <param name="s"></param>
    public void BackSelectIDToUnity(string s)
    {
        DebugConsole.Log("BackSelectIDToUnity:" + s);
        // A null id and an unassigned backSelectMarkerId are both ignored.
        if (s != null)
        {
            if (backSelectMarkerId!= null)
            {
                backSelectMarkerId(s);
            }
        }
    }

    /// <summary>
    /// Each Action field below holds one caller-assigned callback. Assigning replaces any earlier
    /// listener, and a null field means results are dropped.
    /// </summary>
    public Action<string> backSelectMarkerId;


    /// <summary>
    /// native回调地图的拖动位置
    /// </summary>
    /// <param name="s"></param>
    public void BackUserDragLocationToUnity(string s)
    {
        DebugConsole.Log("BackUserDragLocationToUnity:" + s);
        // Nothing is parsed when no listener is set.
        if (backDragLocationInfo == null) return;
        backDragLocationInfo(ParseLocation(s));
    }
    public Action<Location> backDragLocationInfo;

    /// <summary>
    /// native传定位结果给UNITY
    /// </summary>
    public void BackLocationToUnity(string s)   //解析完成之后回调   
    {
        Debug.Log("BackLocationToUnity:" + s);
        // The raw string is logged even when no listener is set, and is parsed only when one is.
        if (backCurrentLocationInfo == null) return;
        backCurrentLocationInfo(ParseLocation(s));
    }
    public Action<Location> backCurrentLocationInfo;

    /// <summary>
    /// 解析定位结果返回数据
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    Location ParseLocation(string s)
    {
        Debug.Log("ParseLocation:" + s);
        // Null input gives an empty Location. Otherwise the string is split on commas into
        // latitude, longitude and a code stored in provincecode; a number that fails to parse
        // leaves its field at 0.
        Location t = new Location();
        if (s != null)
        {
            string[] q = s.Split(',');
            double d;
            if (double.TryParse(q[0], out d))
            {
                t.latitude = d;
            }
            double j;
            if (double.TryParse(q[1], out j))
            {
                t.longitude = j;
            }
            t.provincecode = q[2];
            // With more fields, cityCode and adcode are read as well. If adcode is an integer,
            // provincecode is replaced by adcode rounded down to a multiple of 10000: for example,
            // "123456" gives 123456 / 10000 = 12, times 10000 = "120000". Otherwise the third
            // field stays as provincecode.
            if (q.Length > 4)
            {
                t.cityCode = q[3];
                t.adcode = q[4];
                int o;
                if (int.TryParse(t.adcode, out o))
                {
                    t.provincecode = ((o / 10000) * 10000).ToString();
                }
                t.city = q[5];
            }
        }
        return t;
    }

    /// <summary>
    /// 判断返回的支付结果
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    bool CheckIsSuccess(string s)
    {
        // Only the exact text "success" counts as success. Any other string, including null,
        // reports failure.
        if (s == "success")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// native传支付宝结果给UNITY
    /// </summary>
    public void BackAliPayResultToUnity(string s)   //解析完成之后回调   
    {
        // Alipay and WeChat results both feed the same checkPayIsSuccess listener, so the listener
        // receives only the bool, not the payment method.
        if (checkPayIsSuccess != null)
            checkPayIsSuccess(CheckIsSuccess(s));
        DebugConsole.Log("BackAliPayResultToUnity:" + s);
    }

    /// <summary>
    /// native传微信支付结果给UNITY
    /// </summary>
    public void BackWXPayResultToUnity(string s)   //解析完成之后回调   
    {
        if (checkPayIsSuccess != null)
            checkPayIsSuccess(CheckIsSuccess(s));
        DebugConsole.Log("BackWXPayResultToUnity:" + s);
    }
    public Action<bool> checkPayIsSuccess;

    /// <summary>
    /// native传手机通讯录给UNITY(过时)
    /// </summary>
    void BackAddressBookToUnity(string s)
    {
        DebugConsole.Log("返回的通讯录，BackAddressBookToUnity:" + s);
        if (s == null)
        {
            DebugConsole.Log("返回的通讯录为空");
            return;
        }
        DebugConsole.Log("返回的通讯录，BackAddressBookToUnity");
        // Expects a JSON array of contact objects.
        JsonData data = JsonMapper.ToObject<JsonData>(s);
        string phoneList = string.Empty;
        DebugConsole.Log("返回的通讯录，BackAddressBookToUnity:开始解析数量：" + data.Count);
        for (int i = 0; i < data.Count; i++)
        {
            //只有电话号和姓名
            if (data[i].Keys.Count == 2)
            {
                // Each matching phone is appended with a trailing comma, which is trimmed after
                // the loop. For example, two contacts with phones a and b give "a,b".
                if (data[i]["phone"] != null)
                {
                    phoneList = phoneList + data[i]["phone"].ToString() + ",";
                }
            }
        }
        DebugConsole.Log("返回的通讯录，BackAddressBookToUnity:解析完毕：");
        // An empty list stays empty, and it is still forwarded below.
        if (phoneList.Length > 0)
            phoneList = phoneList.Substring(0, phoneList.Length - 1);
        DebugConsole.Log("BackAddressBookToUnity:" + phoneList);
        if (Application.platform == RuntimePlatform.Android)
        {
            BackAddressFromAndroid(phoneList);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            BackAddressFromIOS(phoneList);
        }
    }

    /// <summary>
    /// 调用native扫描二维码，返回解析的值
    /// </summary>
    /// <param name="s"></param>
    public void BackDataToUnity(string s)   //解析完成之后回调   
    {
        // The scanned text is passed unchanged to backScaningResult when that field is set.
        if (backScaningResult != null)
            backScaningResult(s);
        DebugConsole.Log("BackWXPayResultToUnity:" + s);
    }

    public Action<string> backScaningResult;

    /// <summary>
    /// android native返回手机的通讯录到unity
    /// </summary>
    public void BackAddressFromAndroid(string s)
    {
        // Android and iOS send the same notification. The phone list is the body, and the final
        // string is the notification type.
        Facade.Instance.SendNotification("AddFriendCommand", s, "AddFriendMediatorgetaddressbook");
    }

    /// <summary>
    /// ios native返回手机的通讯录
    /// </summary>
    /// <param name="s"></param>
    public void BackAddressFromIOS(string s)
    {
        Facade.Instance.SendNotification("AddFriendCommand", s, "AddFriendMediatorgetaddressbook");
    }

    /// <summary>
    /// 调用native,返回手机的通讯录
    /// </summary>
    /// <param name="s"></param>
    public void BackAddressFromNative(string s)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            BackAddressFromAndroid(s);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            BackAddressFromIOS(s);
        }
    }

    /// <summary>
    /// native回调支付结果
    /// </summary>
    /// <param name="result"></param>
    public void BackPayResultFromNative(string result)
    {
        DebugConsole.Log("PayResultFromNative:" + result);
        // The result string is only logged. The Refresh message is dispatched whatever the result
        // says.
        QCMessageManager.instance.Dispatch("PayRechrageCommand", null, "Refresh");
    }

    /// <summary>
    /// sms
    /// </summary>
    /// <param name="action"></param>
    /// <param name="action1"></param>
    public void onComplete(int action, object resp)  //实现onComplete的方法。
    {
        // Logs the action id and response object only.
        DebugConsole.Log("sms Sdk OnComplete:id," + action + ",object:" + resp);
        try
        {
        }
        catch (System.Exception e)
        {
            DebugConsole.LogError(" 解析失败，" + e.Message);
        }
    }
    public void onError(int action, object resp)  //实现onError的方法。
    {
        DebugConsole.LogError("onError:id," + action + ",obj:" + resp);
    }

    /// <summary>
    /// 是否显示加载界面
    /// isShow：是否界面
    /// </summary>
    /// <param name="s"></param>
    void IsShowLoading(bool isShow)
    {
        // Shows or removes the view named Loading in the LayerPopup layer through PureMVC
        // notifications.
        if (isShow)
        {
            Facade.Instance.SendNotification("ui_show_view", "Loading", "LayerPopup");
        }
        else
        {
            Facade.Instance.SendNotification("ui_remove_view", "Loading", "LayerPopup");
        }
    }
}

/// <summary>
/// 用户信息
/// </summary>
public class Userinfo
{
    /// <summary>
    /// These fields keep the values of the last login. SetPlatformData overwrites only those its
    /// platform branch reads, so values from an earlier login can remain.
    /// </summary>
    public string M_openid = string.Empty;
    public string M_accesstoken = string.Empty;
    public string M_refaccesstoken = string.Empty;
    public string M_url = string.Empty;
    public string M_sex = string.Empty;
    public string M_nickName = string.Empty;

    public int type = 0;
    //字典类型
    public Dictionary<string, string> M_userdic = new Dictionary<string, string>();

    /// <summary>
    /// Rebuilt on every SetPlatformData call. BackAuthResultHandler sends this object for the
    /// login.
    /// </summary>
    public ThirdRegVO regVO;
    public Userinfo()
    {
    }

    /// <summary>
    /// 设置用户数据
    /// </summary>
    /// <param name="type"></param>
    /// <param name="result"></param>
    public void SetPlatformData(PlatformType platform, Hashtable result)
    {
        regVO = new ThirdRegVO();
        // Round-trips the Hashtable through MiniJSON text so that LitJson indexers can read nested
        // values such as credential then access_token. A missing key makes the ToString calls
        // below throw.
        JsonData data = JsonMapper.ToObject(MiniJSON.jsonEncode(result));

        // A platform outside these three cases leaves regVO at its defaults, but M_userdic is
        // still refreshed from the current fields.
        switch (platform)
        {
            case PlatformType.SinaWeibo: /**<  新浪微博 */
                M_openid = data["userID"].ToString();
                M_accesstoken = data["token"].ToString();
                M_refaccesstoken = data["refresh_token"].ToString();
                M_url = data["icon"].ToString();
                M_sex = data["gender"].ToString();
                M_nickName = data["nickname"].ToString();
                // For Weibo, only the M_ fields and type are filled. regVO gets its type, but no
                // openId, token, url or nickname.
                regVO.type = type = 4;
                break;
            case PlatformType.WeChat:/**<  微信好友 */
                //openid接口凭证 accesstoken接口调用凭证 refaccesstoken用于刷新accesstoken
                //微信登录：userID（openid）站内唯一标识 只有在微信平台才有效 token：openId和appId应用唯一标识组合起来一起生成唯一凭证
                /****************wx的data格式有区别********************/
                regVO.openId = M_openid = data["openid"].ToString();
                // Android and iOS return different keys for the same data, so the tokens and
                // avatar come from different places. Sex goes to M_sex only on Android and to
                // regVO.sex only on iOS.
                if (Application.platform == RuntimePlatform.Android)
                {
                    regVO.accessToken = M_accesstoken = data["token"].ToString(); regVO.refAccessToken = M_refaccesstoken = data["refresh_token"].ToString();
                    regVO.url = M_url = data["icon"].ToString(); M_sex = data["gender"].ToString();
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // On iOS the tokens sit inside a nested credential object, and int.Parse
                    // throws if sex is not numeric.
                    regVO.accessToken = M_accesstoken = data["credential"]["access_token"].ToString(); regVO.refAccessToken = M_refaccesstoken = data["credential"]["refresh_token"].ToString();
                    regVO.url = M_url = data["headimgurl"].ToString(); regVO.sex = int.Parse(data["sex"].ToString());
                }                                           
                regVO.nickName = M_nickName = data["nickname"].ToString();
                regVO.type = type = 3;
                break;
            case PlatformType.QQ: /**< QQ好友 */
                //openid接口凭证 accesstoken接口调用凭证
                //QQ登录：userID（openid）站内唯一标识 只有在QQ平台才有效 token：openId和appId应用唯一标识组合起来一起生成唯一凭证
                regVO.openId = M_openid = data["userID"].ToString(); regVO.accessToken = M_accesstoken = data["token"].ToString(); regVO.refAccessToken = M_refaccesstoken = string.Empty;
                // The QQ gender is kept as text and also parsed to an int for regVO.sex. int.Parse
                // throws if it is not numeric.
                regVO.url = M_url = data["icon"].ToString(); M_sex = data["gender"].ToString(); regVO.sex = int.Parse(data["gender"].ToString());
                regVO.nickName = M_nickName = data["nickname"].ToString(); regVO.qq = GetQQNumber(data["iconQzone"].ToString());
                regVO.type = type = 5;
                break;
        }
        SetAllDataToDic();
    }

    void SetAllDataToDic()
    {
        // Copies the M_ fields into string keys that overwrite earlier entries. appCode is always
        // "0".
        M_userdic["openId"] = M_openid;
        M_userdic["accessToken"] = M_accesstoken;
        M_userdic["refAccessToken"] = M_refaccesstoken;
        M_userdic["type"] = type.ToString();
        M_userdic["url"] = M_url;
        M_userdic["sex"] = M_sex;
        M_userdic["nickName"] = M_nickName;
        M_userdic["appCode"] = "0";
    }

    /// <summary>
    /// 截取QQ号码
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public string GetQQNumber(string s)
    {
        if (s == null) return string.Empty;
        if (!s.Contains("/")) return string.Empty;
        return s.Split('/')[4];
    }
}

/// <summary>
/// 位置信息
/// </summary>
public class Location
{
    private bool isReal = true;
    public double longitude;
    public double latitude;
    public string provincecode;
    public string adcode;
    public string cityCode;
    public string city;
    public Location()
    {

    }
}

/// <summary>
/// 分享的内容
/// </summary>
public class ShareInfo
{
    public cn.sharesdk.unity3d.PlatformType platformType;
    public string text;
    public string imageUrl;
    public string title;
    public string titleUrl;
    public string site;
    public string siteUrl;
    public string url;
    public string comment;
    /// <summary>
    /// The default of 4 applies only with the parameterless constructor, because the full
    /// constructor always sets contentType.
    /// </summary>
    public int contentType = 4;

    public ShareInfo(PlatformType platform, string text, int contentType, string imageUrl, string title, string titleUrl, string site, string siteUrl, string url, string comment)
    {
        this.platformType = platform;
        this.text = text;
        this.contentType = contentType;
        this.imageUrl = imageUrl;
        this.title = title;
        this.titleUrl = titleUrl;
        this.site = site;
        this.siteUrl = siteUrl;
        this.url = url;
        this.comment = comment;
    }

    public ShareInfo()
    {
    }
}
