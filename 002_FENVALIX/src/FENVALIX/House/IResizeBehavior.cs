using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// The transform is passed in on each call, so one behavior instance can resize many objects.
    /// </summary>
    public interface IResizeBehavior
    {
        /// <summary>
        /// Resize the transform
        /// </summary>
        /// <returns>Any value the behavior wants to return</returns>
        object DoResize(Transform transform, System.Object param = null);
    }
}
