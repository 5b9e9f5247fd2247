// Stand-in for Unity's pointer input module (StandaloneInputModule/TouchInputModule), see README.
namespace UnityEngine.EventSystems
{
    // Hook for the Player and tests: a touch on a UI object, sent in the order Unity's input module
    // sends it (enter, down, selection, potential drag; begin drag and drag while it moves; up, click,
    // end drag, exit).
    public static class StandInPointer
    {
        public static PointerEventData Click(GameObject target)
        {
            PointerEventData data = Press(target, target.transform.position);
            Release(data);
            return data;
        }

        // The finger goes down on the object at a screen position.
        public static PointerEventData Press(GameObject target, Vector2 position)
        {
            EventSystem es = EventSystem.current;
            es.pointerOverGameObject = target;
            var raycast = new RaycastResult { gameObject = target, screenPosition = position };
            var data = new PointerEventData(es)
            {
                button = PointerEventData.InputButton.Left,
                clickCount = 1,
                eligibleForClick = true,
                position = position,
                pressPosition = position,
                pointerCurrentRaycast = raycast,
                pointerPressRaycast = raycast,
                rawPointerPress = target,
                pointerEnter = target,
            };

            for (Transform t = target.transform; t != null; t = t.parent)
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);

            // A press elsewhere than the selection deselects it; a Selectable selects itself on press.
            GameObject selectHandler = ExecuteEvents.GetEventHandler<ISelectHandler>(target);
            if (selectHandler != es.currentSelectedGameObject)
                es.SetSelectedGameObject(null, data);

            GameObject press = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            GameObject click = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            if (press == null) press = click;
            data.pointerPress = press;
            data.pointerClick = click;
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(target);
            if (data.pointerDrag != null)
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
            return data;
        }

        // The pressed finger moves by delta: the first move begins the drag, which takes the press
        // from an object that does not drag itself (it gets up and no click).
        public static void Move(PointerEventData data, Vector2 delta)
        {
            data.delta = delta;
            data.position += delta;
            if (data.pointerDrag == null) return;
            if (!data.dragging)
            {
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                data.dragging = true;
            }
            if (data.pointerPress != data.pointerDrag)
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                data.eligibleForClick = false;
                data.pointerPress = null;
                data.rawPointerPress = null;
            }
            ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
        }

        // The finger is lifted.
        public static void Release(PointerEventData data)
        {
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            if (data.eligibleForClick && data.pointerClick != null && data.pointerPress == data.pointerClick)
                ExecuteEvents.Execute(data.pointerClick, data, ExecuteEvents.pointerClickHandler);
            if (data.dragging)
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
            data.dragging = false;

            for (Transform t = data.pointerEnter.transform; t != null; t = t.parent)
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
        }
    }
}
