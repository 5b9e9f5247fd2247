/// <summary>
/// 定时器回调，参数为定时器 id（TimerManager.AddTimer 的返回值）
/// </summary>
public delegate void TimerCallBack(ulong timerId);
