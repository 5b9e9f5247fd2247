/// <summary>
/// Singleton that subscribes to SDKManager's location callback in its constructor. Each callback
/// writes longitude and latitude, plus a one-time city code, into AppProxy's shared overallvo,
/// caches the city name and dispatches notify_my_location. GetMyLocation returns the cached city,
/// or requests a location and returns empty.
/// </summary>
public class UserDataManager : TSingleton<UserDataManager>
{
    private string mMyLocation;
    #region 初始化
    public UserDataManager() : base()
    {
        //经纬度回调
        TMonoSingleton<SDKManager>.Instance.backCurrentLocationInfo += LocationCallBack;
    }

    public void LocationCallBack(Location location)
    {
        AppProxy.instance.overallvo.longitude = location.longitude;
        AppProxy.instance.overallvo.latitude = location.latitude;
        // The city code is filled only until it is located or picked, so an earlier value is kept.
        if (!AppProxy.instance.overallvo.citycodeSet && !string.IsNullOrEmpty(location.adcode))
        {
            AppProxy.instance.overallvo.citycode = location.adcode;
            AppProxy.instance.overallvo.citycodeSet = true;
        }
        mMyLocation = location.city;
        if (string.IsNullOrEmpty(mMyLocation))
        {
            // When the SDK reports no city, text 1500 from TextDataManager is cached in its place.
            mMyLocation = TextDataManager.Instance.GetText(1500);
        }

        
        // The message carries no location data, only notice that the values above were updated.
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("notify_my_location", null, string.Empty);
    }

    /// <summary>
    /// 获取当前用户城市
    /// </summary>
    /// <returns></returns>
    public string GetMyLocation()
    {
        if (string.IsNullOrEmpty(mMyLocation))
        {
            // With no city yet, a location request is made and empty is returned; the result
            // arrives later through LocationCallBack.
            TMonoSingleton<SDKManager>.Instance.GetLocation();
            return string.Empty;
        }
        return mMyLocation;
    }
    #endregion

}
