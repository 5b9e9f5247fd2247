/*
 * Floor cell of the 4D scroller; it only sets its cellIdentifier to "Floor" so the scroller can
 * recycle it.
 */
using UnityEngine;
using UnityEngine.UI;
using QFourD;
using RALNOZA.Core.Manager;
using EnhancedUI.EnhancedScroller;

namespace QFourD
{
    public class FloorItem : Item
    {
        private void Awake()
        {
            cellIdentifier = "Floor";
        }
    }
}
