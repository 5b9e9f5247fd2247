// Stand-in for the ShareSDK plug-in's cn.sharesdk.unity3d types (see README). There is no social
// app on this device: sign-in (Authorize, GetUserInfo) answers Cancel and a share answers Cancel
// (not shared), each through its handler on the main loop, as the SDK calls back later.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        SinaWeibo = 1,
        QQ = 24,
        WeChat = 22,
    }

    public enum ResponseState
    {
        Begin = 0,
        Success = 1,
        Fail = 2,
        Cancel = 3,
    }

    /// <summary>What to share; the stand-in only keeps it.</summary>
    public class ShareContent
    {
        private readonly Hashtable content = new Hashtable();

        public void SetText(string text) { content["text"] = text; }
        public void SetImageUrl(string imageUrl) { content["imageUrl"] = imageUrl; }
        public void SetTitle(string title) { content["title"] = title; }
        public void SetTitleUrl(string titleUrl) { content["titleUrl"] = titleUrl; }
        public void SetSite(string site) { content["site"] = site; }
        public void SetSiteUrl(string siteUrl) { content["siteUrl"] = siteUrl; }
        public void SetUrl(string url) { content["url"] = url; }
        public void SetComment(string comment) { content["comment"] = comment; }
        public void SetShareType(int shareType) { content["type"] = shareType; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler showUserHandler;
        public EventHandler shareHandler;

        private int reqID;

        public int Authorize(PlatformType platform)
        {
            return Answer(authHandler, platform);
        }

        public int GetUserInfo(PlatformType platform)
        {
            return Answer(showUserHandler, platform);
        }

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            return Answer(shareHandler, platform);
        }

        private int Answer(EventHandler handler, PlatformType platform)
        {
            int id = ++reqID;
            StandIn.Post(() => { if (handler != null) handler(id, ResponseState.Cancel, platform, new Hashtable()); });
            return id;
        }
    }
}
