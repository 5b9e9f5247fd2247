/*
 * Base scroller cell for community lists; SetData keeps the given CommunityData in a protected
 * field for subclasses.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;


namespace Community
{
    public class CommunityItem : EnhancedScrollerCellView
    {
        protected CommunityData _data;

        public CommunityItem() { }

        public virtual void SetData(CommunityData data)
        {
            _data = data;
        }
    }
}
