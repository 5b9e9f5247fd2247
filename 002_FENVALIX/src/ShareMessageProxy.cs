/*
 * Holds the one draft message being built: a Send4DMessageVO with a receiver list, a list of
 * shared items and send settings. The Save methods add entries and skip ones whose id is already
 * present; SaveReceiveList also caps receivers at five. SaveMoreHotelVo either adopts a whole
 * message or merges one in. Every method except Clear4DMessageVO and SaveMoreHotelVo reads the
 * draft without a null check, so a draft must be stored first.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using RALNOZA.Core;
using UnityEngine;

public class ShareMessageProxy : Proxy
{
    public const string NAME = "ShareMessageProxy";

    public ShareMessageProxy(string NAME = "", object data = null)
        : base(NAME, data)
    {

    }
    private Send4DMessageVO _4DMessageVO;
    /// <summary>
    /// Set存数据
    /// </summary>
    public Send4DMessageVO Four4DMessageVO
    {
        get { return _4DMessageVO; }
        // Only the proxy's own methods can replace the draft, though callers may still change the
        // object it returns.
        private set { _4DMessageVO = value; }
    }
    public void Clear4DMessageVO()
    {
        if (_4DMessageVO != null)
        {
            _4DMessageVO = null;
        }
    }
    public void ClearHouseShareList()
    {
        // The list is set to null rather than emptied, and SaveHouseShareList creates a new one on
        // its next call.
        if (_4DMessageVO.houseShareList.Count >= 0)
        {
            _4DMessageVO.houseShareList = null;
        }
    }
    public void SaveReceiveList(User user)
    {
        if (_4DMessageVO.receiverList == null)
        {
            _4DMessageVO.receiverList = new List<User>();
        }
        if (_4DMessageVO.receiverList.Count <= 0)
        {
            _4DMessageVO.receiverList.Add(user);
        }
        else
        {
            // The cap is checked before duplicates, so with five receivers even a repeat shows the
            // prompt; for example, a sixth user is refused and the list stays at 5.
            if(_4DMessageVO.receiverList.Count == 5)
            {
                SendNotification("GlobalPromptMediator", "最多添加五个人");
                return;
            }
            var flag = false;
            for (int i = 0; i < _4DMessageVO.receiverList.Count; i++)
            {
                
                // Receivers match on receiverId alone, so two User objects with the same id count
                // as one.
                if (user.receiverId == _4DMessageVO.receiverList[i].receiverId)
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                _4DMessageVO.receiverList.Add(user);
            }
        }
    }
    public void SaveHouseShareList(QFourD.QFourData houseShare)
    {
        if (_4DMessageVO.houseShareList == null)
        {
            _4DMessageVO.houseShareList = new List<QFourD.QFourData>();
        }
        if (_4DMessageVO.houseShareList.Count <= 0)
        {
            _4DMessageVO.houseShareList.Add(houseShare);
        }
        else
        {
            var flag = false;
            for (int i = 0; i < _4DMessageVO.houseShareList.Count; i++)
            {
                // Items match on id, and the first copy added is the one kept.
                if (houseShare.id == _4DMessageVO.houseShareList[i].id)
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                _4DMessageVO.houseShareList.Add(houseShare);
            }
        }
    }
    public void SaveMoreHotelVo(Send4DMessageVO vo)
    {
        if (_4DMessageVO == null)
        {
            // Adopts the caller's object itself, so later changes through either reference affect
            // the draft.
            _4DMessageVO = vo;
        }
        else
        {
            var flag = false;
            // Both lists of the incoming message and the draft's receiver list must be non-null here.
            for (int i = 0; i < vo.receiverList.Count; i++)
            {
                flag = false;
                for (int j = 0; j < _4DMessageVO.receiverList.Count; j++)
                {
                    if (vo.receiverList[i].receiverId == _4DMessageVO.receiverList[j].receiverId)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    _4DMessageVO.receiverList.Add(vo.receiverList[i]);
                }
            }

            // Unlike the receiver list, a missing house list is created before merging.
            if (_4DMessageVO.houseShareList == null)
            {
                _4DMessageVO.houseShareList = new List<QFourD.QFourData>();
            }
            var flag1 = false;
            for (int i = 0; i < vo.houseShareList.Count; i++)
            {
                flag1 = false;
                for (int j = 0; j < _4DMessageVO.houseShareList.Count; j++)
                {
                    if (vo.houseShareList[i].id == _4DMessageVO.houseShareList[j].id)
                    {
                        flag1 = true;
                        break;
                    }
                }
                if (!flag1)
                {
                    _4DMessageVO.houseShareList.Add(vo.houseShareList[i]);
                }
            }
            // The incoming message overwrites the settings, while each list keeps its earlier
            // entries and gains the new ones.
            _4DMessageVO.periodDays = vo.periodDays;
            _4DMessageVO.title = vo.title;
            _4DMessageVO.type = vo.type;
        }
    }
}
