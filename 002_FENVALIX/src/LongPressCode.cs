/// <summary>
/// 长按按钮的阶段
/// </summary>
public enum LongPressCode
{
    PRESS_START,
    TIME_SHORT,
    NORMAL_TRIGGER,
    MAX_TRIGGER,
}
