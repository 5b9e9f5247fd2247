/*
 * Four corners of a list item, listed clockwise from bottom-left.
 */
using UnityEngine;

namespace SuperScrollView
{ 
    public enum ItemCornerEnum
    {
        LeftBottom,
        LeftTop,
        RightTop,
        RightBottom,
    }
}
