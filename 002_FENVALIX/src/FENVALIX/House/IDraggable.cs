using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    /// <summary>
    /// A class implements this interface should implement the IBeginDragHandler,
    /// IEndDragHandler and IDragHandler interfaces from UnityEngine.EventSystem
    /// </summary>
    public interface IDraggable : IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Lets an object switch dragging on or off without removing its drag handlers.
        /// </summary>
        void SetIsDraggable(bool enabled);
    }
}
