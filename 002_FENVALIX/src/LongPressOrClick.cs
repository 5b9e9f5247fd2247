/*
 * Tells a tap from a hold. Pointer down records the time, Update fires onLongPress once the hold
 * reaches longPressTime, and the click handler fires onClick only if that did not happen.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 单击或长按：按住达到 longPressTime 秒时触发 onLongPress（松开后不再触发单击），否则松开时触发 onClick
/// </summary>
public class LongPressOrClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public float longPressTime = 0.5f;
    public UnityEvent onClick = new UnityEvent();
    public UnityEvent onLongPress = new UnityEvent();

    private bool isPointerDown;
    private bool longPressTriggered;
    private float pointerDownTime;

    void Update()
    {
        if (isPointerDown && !longPressTriggered && Time.time - pointerDownTime >= longPressTime)
        {
            // Set before invoking so that Update fires once per press; pointer down clears it.
            longPressTriggered = true;
            onLongPress.Invoke();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPointerDown = true;
        longPressTriggered = false;
        pointerDownTime = Time.time;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Only isPointerDown is cleared here. longPressTriggered stays set for OnPointerClick,
        // which runs after pointer up.
        isPointerDown = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!longPressTriggered)
        {
            onClick.Invoke();
        }
    }
}
