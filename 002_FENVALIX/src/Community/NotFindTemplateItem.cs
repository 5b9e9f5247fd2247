/*
 * Scroller cell for the "not found" row, holding a single button. SetData copies a callback and a
 * name out of a CommunityFloorData, and a click passes that name to the callback.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using Community;

namespace Community
{
    public class NotFindTemplateItem : CommunityItem
    {
        Button NofindCommunity;
        CommunityFloorData _communityfloordata;
        private System.Action<string> NofindCommunity_Event;
        string name;
        public NotFindTemplateItem() : base()
        {
        }

        private void Awake()
        {
            // EnhancedScroller matches recycled cells by cellIdentifier, so this prefab is found
            // under "Floor".
            cellIdentifier = "Floor";
            NofindCommunity = transform.Find("NotFindBtn").GetComponent<Button>();
            if (NofindCommunity != null)
            {
                NofindCommunity.onClick.AddListener(OnNofindCommunity);
            }
        }

        public override void SetData(CommunityData data)
        {
            // data must be a CommunityFloorData. Because base.SetData is not called, the inherited
            // _data field stays unset for this cell.
            _communityfloordata = data as CommunityFloorData;
            NofindCommunity_Event = _communityfloordata.NofindCommunity_Event;
            name = _communityfloordata.name;
        }

        private void OnNofindCommunity()
        {
            NofindCommunity_Event(name);
        }

    }


}
