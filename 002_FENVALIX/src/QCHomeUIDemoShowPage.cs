/*
 * Shows a friend's name, id and avatar with a single Cancel button. Cancel switches to
 * QCHomeUINavigationPage, passing a Connect marker and the bacnqiFriend taken from qf. The setters
 * fill the texts and avatar. Awake needs Cancel under the first child and the texts under that
 * child's first grandchild.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

public class QCHomeUIDemoShowPage : QCHomeUIPage
{
    public new const string NAME = "QCHomeUIDemoShow";

    /// <summary>
    /// Must be set before Cancel is pressed; only its bacnqiFriend is forwarded.
    /// </summary>
    public TransitionVO qf;

    public Image AvatarImage;//头像

    public QCHomeUIDemoShowPage()
    {

    }
    public void Awake()
    {
        useHistory = false;
        useHistory = false;
        cancel = base.transform.GetChild(0).Find("Cancel").GetComponent<Button>();
        friendName = base.transform.GetChild(0).GetChild(0).GetChild(0).Find("friendName").GetComponent<Text>();
        friendState = base.transform.GetChild(0).GetChild(0).GetChild(0).Find("friendState").GetComponent<Text>();
        friendImage = base.transform.GetChild(0).GetChild(0).Find("playerImage").GetComponent<Image>();

        // Head pictures load into this child of playerImage rather than into friendImage.
        AvatarImage = friendImage.transform.Find("AvatarImage").GetComponent<Image>();

    }
    public void Start()
    {
        cancel.onClick.AddListener(OnCancelClick);
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }


    private void OnCancelClick()
    {
        if (AppProxy.instance.getalluserinfoVO.homeHouseId!=null)
        {
            TransitionVO vo = new TransitionVO
            {
                Connect = "Connect",
                PageName = this,
                StateID = StateID.QCHomeUINavigationPage,
                bacnqiFriend = qf.bacnqiFriend
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
        }
        else
        {
            TransitionVO vo = new TransitionVO
            {
                Connect = "Connect",
                PageName = this,
                StateID = StateID.QCHomeUINavigationPage,
                bacnqiFriend = qf.bacnqiFriend
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
        }
        
    }

    public void SetFriendHeadImg(string headUrl)
    {
        // Loads the picture at headUrl through QCResourceManager into AvatarImage.
        TMonoSingleton<QCResourceManager>.Instance.SetSprite(headUrl, AvatarImage);
    }
    public void SetFriendName(string friend)
    {
        friendName.text = friend;
    }
    public void SetFriendId(string id)
    {
        // The id shows in the friendState text.
        friendState.text = id;
    }
}
