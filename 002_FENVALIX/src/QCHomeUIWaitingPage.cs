/*
 * Implements a waiting page that shows a friend's head image, name and ID, with animated dots
 * while the user waits. SendHeartBeatRequest is meant to be called repeatedly, and each call moves
 * the dot text one step through a four-step cycle. Confirm requests the DemoShowPage state, and
 * Cancel requests NavigationPage with Connect set to "Connect". Both carry the friend from qf. qf
 * must be assigned before either button is clicked; otherwise reading qf.bacnqiFriend throws.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

    public class QCHomeUIWaitingPage : QCHomeUIPage
    {
        public const string NAME = "QCHomeUIWaiting";
        /// <summary>
        /// This is the source transition whose bacnqiFriend value is copied into the confirm and
        /// cancel requests.
        /// </summary>
        public TransitionVO qf;
        public Text wait;
        /// <summary>
        /// Starting at -1 makes the first increment land on case 0.
        /// </summary>
        private int time_speck = -1;

        public void Awake()
        {
            useHistory = false;
            Transform tf = transform.Find("Waiting");
            confirm = tf.Find("Confirm").GetComponent<Button>();
            cancel = tf.Find("Cancel").GetComponent<Button>();
            friendImage = tf.Find("Friend/FriendImage").GetComponent<Image>();
            friendName = tf.Find("FriendName").GetComponent<Text>();
            friendId = tf.Find("Image/FriendId").GetComponent<Text>();
            // This finds a child literally named "..." under the "wait" object.
            point = tf.Find("wait/...").GetComponent<Text>();
            wait = tf.Find("wait").GetComponent<Text>();
        }

        public void Start()
        {
            confirm.onClick.AddListener(OnConfirmBtnClick);
            cancel.onClick.AddListener(OnCancelBtnClick);
        }

    /// <summary>
    /// Example: starting from -1, four calls show " ", ".", "..", "...". The fourth call resets the
    /// counter to -1, so the fifth call shows " " again. The log prints the counter after any
    /// reset, so it reads -1 on every fourth call.
    /// </summary>
    public void SendHeartBeatRequest()
    {
        time_speck++;
        switch (time_speck)
        {
            case 0:
                point.text = " ";
                break;
            case 1:
                point.text = ".";
                break;
            case 2:
                point.text = "..";
                break;
            case 3:
                point.text = "...";
                time_speck = -1;
                break;
        }
        DebugConsole.Log("time_speck:" + time_speck);
    }

    public override void Init()
        {

        }

        public override void SetData(object data)
        {

        }

        public void OnConfirmBtnClick()
        {
            TransitionVO tf = new TransitionVO()
            {
                PageName = this,
                StateID = StateID.QCHomeUIDemoShowPage,
                bacnqiFriend = qf.bacnqiFriend,
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");
        }

        public void OnCancelBtnClick()
        {
        // Both branches build and dispatch the same NavigationPage transition.
        if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
        {
            TransitionVO tf = new TransitionVO()
            {
                Connect = "Connect",
                PageName = this,
                StateID = StateID.QCHomeUINavigationPage,
                bacnqiFriend = qf.bacnqiFriend,
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");
        }
        else
        {
            TransitionVO tf = new TransitionVO()
            {
                Connect = "Connect",
                PageName = this,
                StateID = StateID.QCHomeUINavigationPage,
                bacnqiFriend = qf.bacnqiFriend,
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");
        }
            
        }

        public void SetFriendHeadImage(string headUrl)
        {
            // The sprite is applied to friendImage through the resource manager singleton, using
            // the given URL.
            TMonoSingleton<QCResourceManager>.Instance.SetSprite(headUrl, friendImage);
        }

        public void SetFriendName(string str)
        {
            friendName.text = str;
        }

        public void SetFriendId(string id)
        {
            friendId.text = id;
        }

    }
