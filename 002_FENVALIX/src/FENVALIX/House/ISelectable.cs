using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    /// <summary>
    /// A class implements this interface should implement the IPointerDownHandler,
    /// IPointerUpHandler and ISelectHandler/IPointerDownHandler interfaces from 
    /// UnityEngine.EventSystem.
    /// 
    /// Since some user may select a slot by pointer down + up event, while some
    /// user may select a slot only by click, both cases need to be covered.
    /// MinimumClickCount() is used to describe the minimum number of clicked needed
    /// to express "selected". If MinimumClickCount() returns 1, then only one
    /// click(pointerDown/pointerUp) event is required to express "selected". If 
    /// MinimumClickCount() returns 2, then two click(2 pointerDown + 2 pointerUp) events
    /// or a single select event are required to express "selected".
    /// 
    /// ISelectable uses "IsSelectable()" to express whether a slot is selectable or not.
    /// IsSelectable() should return true if a click(s) event is detected to express 
    /// "selected" state. And IsSelectable() should return false at Start() function to
    /// reset. If selection requires multiple click events, then IsSelectable() should
    /// log the state internally.
    ///
    /// ISelectable also uses SetIsSelectable(bool) for global-scope selectable state.
    /// </summary>
    public interface ISelectable :
        ISelectHandler, IDeselectHandler, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Sets the global selectable state, which is separate from the per-click state reported by
        /// IsSelectable().
        /// </summary>
        void SetIsSelectable(bool enabled);
        /// <summary>
        /// True only once enough clicks have arrived, and reset to false at Start().
        /// </summary>
        bool IsSelectable();
        /// <summary>
        /// With 1, a single pointer down and up selects; with 2, two such pairs or a single select
        /// event are needed.
        /// </summary>
        int MinimumClickCount();
    }
}
