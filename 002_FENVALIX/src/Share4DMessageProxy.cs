/*
 * Keeps the draft of a 4D share, one Send4DMessageVO with receivers and 4D items, for
 * Share4DMessageCommand. The command clears it on page entry and seeds it with SaveMoreHotelVo,
 * then grows it with SaveReceiveList and SaveFourDCollectionList as pickers return. Both add
 * methods skip entries whose id is already present. Every method except Clear4DMessageVO and
 * SaveMoreHotelVo expects a draft to exist.
 */
using System.Collections.Generic;
using System.Linq;

using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary> 
///  4D包分享消息代理
/// </summary> 
public class Share4DMessageProxy : Proxy
{
    public new const string NAME = "Share4DMessageProxy";

    public Share4DMessageProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

    /// <summary>
    /// Set only by SaveMoreHotelVo and Clear4DMessageVO; outside code can read and change its lists
    /// but not replace it.
    /// </summary>
    public Send4DMessageVO Four4DMessageVO { get; private set; }

    public void Clear4DMessageVO()
    {
        if (Four4DMessageVO != null)
        {
            Four4DMessageVO = null;
        }
    }

    public void Clear4DMessageList()
    {
        // Drops the 4D list by setting it to null; SaveFourDCollectionList creates a fresh one on
        // the next add.
        if (Four4DMessageVO.fourDCollectionData.Count >= 0)
        {
            Four4DMessageVO.fourDCollectionData = null;
        }
    }

    //保存转发给的人
    public void SaveReceiveList(User user)
    {
        if (Four4DMessageVO.receiverList == null)
        {
            Four4DMessageVO.receiverList = new List<User>();
        }
        // The first receiver is added without a duplicate check.
        if (Four4DMessageVO.receiverList.Count <= 0)
        {
            Four4DMessageVO.receiverList.Add(user);
        }
        else
        {
            // The cap is checked before the duplicate search: with five receivers stored, even a
            // user already in the list gets the limit prompt, and this method never adds a sixth.
            if (Four4DMessageVO.receiverList.Count == 5)
            {
                SendNotification(GlobalPromptMediator.NAME, "最多只能分享给五个人");
            }
            else
            {
                bool isadd = false;
                for (int i = 0; i < Four4DMessageVO.receiverList.Count; i++)
                {
                    // Receivers are compared by receiverId only, so another User object with the
                    // same id counts as a duplicate.
                    if (user.receiverId == Four4DMessageVO.receiverList[i].receiverId)
                    {
                        isadd = true;
                        break;
                    }
                }
                if (!isadd)
                {
                    Four4DMessageVO.receiverList.Add(user);
                }
            }
        }
    }

    //保存分享的4D包信息
    public void SaveFourDCollectionList(FourDCollection.FourDCollectionData fourDCollectionData)
    {
        if (Four4DMessageVO.fourDCollectionData == null)
        {
            Four4DMessageVO.fourDCollectionData = new List<FourDCollection.FourDCollectionData>();
        }

        if (Four4DMessageVO.fourDCollectionData.Count <= 0)
        {
            Four4DMessageVO.fourDCollectionData.Add(fourDCollectionData);
        }
        else
        {
            bool isadd = false;
            for (int i = 0; i < Four4DMessageVO.fourDCollectionData.Count; i++)
            {
                // 4D items are compared by shareRecordId; there is no limit on their number.
                if (fourDCollectionData.shareRecordId == Four4DMessageVO.fourDCollectionData[i].shareRecordId)
                {
                    isadd = true;
                    break;
                }
            }
            if (!isadd)
            {
                Four4DMessageVO.fourDCollectionData.Add(fourDCollectionData);
            }
        }
    }

    //保存分享消息数据，已有时合并接收人和4D包
    public void SaveMoreHotelVo(Send4DMessageVO vo)
    {
        // With no draft the passed VO itself becomes the draft, with no copy and no checks, so its
        // lists may be null.
        if (Four4DMessageVO == null)
        {
            Four4DMessageVO = vo;
        }
        else
        {
            // Otherwise the VO is merged: receivers and 4D items not yet present by id are
            // appended, which needs all four lists non-null. Example: draft items with ids 1 and 2
            // plus a VO with 2 and 3 gives 1, 2, 3.
            bool isadd = false;
            for (int i = 0; i < vo.receiverList.Count; i++)
            {
                isadd = false;
                for (int k = 0; k < Four4DMessageVO.receiverList.Count; k++)
                {
                    if (vo.receiverList[i].receiverId == Four4DMessageVO.receiverList[k].receiverId)
                    {
                        isadd = true;
                        break;
                    }
                }
                if (!isadd)
                {
                    Four4DMessageVO.receiverList.Add(vo.receiverList[i]);
                }
            }

            bool ismessageadd = false;
            for (int i = 0; i < vo.fourDCollectionData.Count; i++)
            {
                ismessageadd = false;
                for (int k = 0; k < Four4DMessageVO.fourDCollectionData.Count; k++)
                {
                    if (vo.fourDCollectionData[i].shareRecordId == Four4DMessageVO.fourDCollectionData[k].shareRecordId)
                    {
                        ismessageadd = true;
                        break;
                    }
                }
                if (!ismessageadd)
                {
                    Four4DMessageVO.fourDCollectionData.Add(vo.fourDCollectionData[i]);
                }
            }

            // The scalar fields are overwritten by the VO's values, not merged.
            Four4DMessageVO.periodDays = vo.periodDays;
            Four4DMessageVO.title = vo.title;
            Four4DMessageVO.type = vo.type;
        }
    }
 }
