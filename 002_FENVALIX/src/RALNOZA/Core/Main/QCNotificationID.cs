using UnityEngine;

namespace RALNOZA.Core.Main
{
    /// <summary>
    /// Event name constants. Each value is a distinct string, and listeners match on these values,
    /// so two constants sharing a value would make their events indistinguishable.
    /// </summary>
    public class QCNotificationID
    {
        /// <summary>
        /// 视图进入事件
        /// </summary>
        public const string VIEW_ENTER_EVENT = "view_enter_event";
        /// <summary>
        /// 视图退出事件
        /// </summary>
        public const string VIEW_EXIT_EVENT = "view_exit_event";
        /// <summary>
        /// 数据更改事件
        /// </summary>
        public const string DATA_CHANGE_EVENT = "data_change_event";
        /// <summary>
        /// 网络请求成功事件
        /// </summary>
        public const string NET_API_SUCCEED = "net_api_succeed";
        /// <summary>
        /// 网络请求失败事件
        /// </summary>
        public const string NET_API_FAILURE = "net_api_failure";
        /// <summary>
        /// 通知更新自己所在位置
        /// </summary>
        public const string NOTIFY_MY_LOCATION = "notify_my_location";
    }
}
