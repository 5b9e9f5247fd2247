/*
 * Four list layout directions: two vertical ones, then two horizontal ones.
 */
using UnityEngine;

namespace SuperScrollView
{
    public enum ListItemArrangeType
    {
        TopToBottom,
        BottomToTop,
        LeftToRight,
        RightToLeft,
    }
}
