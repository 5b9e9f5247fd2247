// Stand-in for Unity's pointer input module (StandaloneInputModule/TouchInputModule), see README.
namespace UnityEngine.EventSystems
{
    // Hook for the Player and tests: a touch on a UI object, sent in the order Unity's input module
    // sends it (enter, down, selection, up, click, exit).
    public static class StandInPointer
    {
        public static PointerEventData Click(GameObject target)
        {
            EventSystem es = EventSystem.current;
            es.pointerOverGameObject = target;
            var raycast = new RaycastResult { gameObject = target };
            var data = new PointerEventData(es)
            {
                button = PointerEventData.InputButton.Left,
                clickCount = 1,
                eligibleForClick = true,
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

            ExecuteEvents.Execute(press, data, ExecuteEvents.pointerUpHandler);
            if (click != null && (press == click))
                ExecuteEvents.Execute(click, data, ExecuteEvents.pointerClickHandler);

            for (Transform t = target.transform; t != null; t = t.parent)
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
            return data;
        }
    }
}
