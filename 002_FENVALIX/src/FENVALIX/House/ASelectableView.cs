/*
 * Base for house views that the pointer can select. Releasing a left click while selection is on
 * hands the object to HouseInput. OnSelect and OnDeselect run the subclass hook first, then send
 * SELECT_EVENT or DESELECT_EVENT to the controller as a view event.
 */
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    /// <summary>
    /// A view that the pointer can select through HouseInput; select and deselect reach the
    /// controller as view events.
    /// </summary>
    public abstract class ASelectableView : IView, ISelectable
    {
        public const string SELECT_EVENT = "select_event";
        public const string DESELECT_EVENT = "deselect_event";

        /// <summary>
        /// False by default, so a view ignores clicks until SetIsSelectable(true) is called.
        /// </summary>
        protected bool _enableSelection;

        public virtual void SetIsSelectable(bool enabled)
        {
            _enableSelection = enabled;
        }

        public bool IsSelectable()
        {
            return _enableSelection;
        }

        public int MinimumClickCount()
        {
            return 1;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            // The release is dropped when selection is off, the button is not the left one, or
            // clickCount is below MinimumClickCount; that minimum is 1, so a single click is
            // enough.
            if (!_enableSelection || eventData.button != PointerEventData.InputButton.Left || eventData.clickCount < MinimumClickCount())
            {
                return;
            }
            HouseInput.instance.SetSelectedGameObject(gameObject, eventData);
        }

        public void OnSelect(BaseEventData eventData)
        {
            // The hook runs before the event, so listeners see the view already in its selected
            // look.
            OnSelectHandling(eventData);
            SendViewEvent(SELECT_EVENT);
        }

        public void OnDeselect(BaseEventData eventData)
        {
            OnDeselectHandling(eventData);
            SendViewEvent(DESELECT_EVENT);
        }

        protected virtual void OnSelectHandling(BaseEventData eventData) { }

        protected virtual void OnDeselectHandling(BaseEventData eventData) { }
    }
}
