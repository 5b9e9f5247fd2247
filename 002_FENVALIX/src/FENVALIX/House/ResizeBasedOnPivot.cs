/*
 * Stores three resize pivots for length, height and width and hands them back through
 * GetResizePivot. DoResize returns the transform unchanged.
 */
using UnityEngine;

namespace FENVALIX.House
{
    public class ResizeBasedOnPivot : IResizeBehavior
    {
        protected ResizePivot _lengthPivot;
        protected ResizePivot _widthPivot;
        protected ResizePivot _heightPivot;

        public ResizeBasedOnPivot(ResizePivot lengthPivot, ResizePivot heightPivot, ResizePivot widthPivot)
        {
            SetResizePivot(lengthPivot, heightPivot, widthPivot);
        }

        public object DoResize(Transform transform, object param = null)
        {
            return transform;
        }

        public void SetResizePivot(ResizePivot lengthPivot, ResizePivot heightPivot, ResizePivot widthPivot)
        {
            _lengthPivot = lengthPivot;
            _widthPivot = widthPivot;
            _heightPivot = heightPivot;
        }

        public ResizePivot[] GetResizePivot()
        {
            // The pivots are returned in constructor order (length, height, width), not in field
            // declaration order.
            return new ResizePivot[3]{ _lengthPivot, _heightPivot, _widthPivot };
        }
    }
}
