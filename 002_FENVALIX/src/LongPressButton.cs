/*
 * Reports a press-and-hold through one event that carries a stage and the seconds held. Pointer
 * down starts the timer, Update ends the hold at maxTime, and pointer up sorts the hold against
 * minTime.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 长按按钮（录音）：按下报 PRESS_START；松开时按住的秒数少于 minTime 报 TIME_SHORT，否则报 NORMAL_TRIGGER；
/// 按住到 maxTime 秒报 MAX_TRIGGER 并结束这次长按
/// </summary>
public class LongPressButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float minTime = 1f;
    public float maxTime = 60f;
    public UnityEvent<LongPressCode, float> OnLongClick = new UnityEvent<LongPressCode, float>();

    private bool isPressing;
    private float pressTime;

    void Update()
    {
        if (isPressing && Time.time - pressTime >= maxTime)
        {
            isPressing = false;
            OnLongClick.Invoke(LongPressCode.MAX_TRIGGER, Time.time - pressTime);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPressing = true;
        pressTime = Time.time;
        OnLongClick.Invoke(LongPressCode.PRESS_START, 0f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // After MAX_TRIGGER, isPressing is already false, so this release reports nothing more.
        if (!isPressing)
        {
            return;
        }
        isPressing = false;
        float time = Time.time - pressTime;
        // With minTime 1, a 0.4 s hold gives TIME_SHORT and a 2.5 s hold gives NORMAL_TRIGGER.
        OnLongClick.Invoke(time < minTime ? LongPressCode.TIME_SHORT : LongPressCode.NORMAL_TRIGGER, time);
    }
}
