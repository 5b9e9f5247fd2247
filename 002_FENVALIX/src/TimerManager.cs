/*
 * Runs repeating millisecond timers keyed by increasing ids. AddTimer starts a timer from the last
 * frame tick. UpdateTimer, which must be called every frame, reads the clock, collects the due
 * timers, fires their callbacks and restarts them from that tick. A timer therefore repeats until
 * RemoveTimer drops it from both the key list and the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 计时器管理类
/// </summary>
public class TimerManager : TSingleton<TimerManager>
{
    private ulong mCurrentTimerCount = 0;
    private long mCurrentFrameTick = 0;
    /// <summary>
    /// The Unix epoch shifted into local time, so subtracting it from DateTime.Now in DateToTick
    /// gives local milliseconds.
    /// </summary>
    private readonly DateTime CTIME_UTC_BEGIN = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

    //timer key map
    private List<ulong> mTimerKeyList = null;

    //timer dictionary
    private Dictionary<ulong, Timer> mTimerDic = null;

    //trigger timer callback
    private List<Timer> mTempTimerList = null;
    public TimerManager()
    {
        mCurrentFrameTick = DateToTick(DateTime.Now);

        mTimerKeyList = new List<ulong>();
        mTimerDic = new Dictionary<ulong, Timer>();
        mTempTimerList = new List<Timer>();
    }

    /// <summary>
    /// 增加timer
    /// </summary>
    /// <param name="milliSecond">毫秒</param>
    /// <param name="callBack"></param>
    /// <returns></returns>
    public ulong AddTimer(int milliSecond, TimerCallBack callBack)
    {
        Timer timer = new Timer();
        // Ids start at 1, so callers such as ButtonCountDown can use 0 to mean no timer.
        timer.Id = ++mCurrentTimerCount;

        // Starts from the last frame tick, not the clock, so the first firing can come early by
        // the time since the last UpdateTimer.
        timer.StartTick = this.mCurrentFrameTick;
        timer.ElapseTime = milliSecond;
        timer.CallBack = callBack;

        mTimerKeyList.Add(timer.Id);
        mTimerDic.Add(timer.Id, timer);

        return timer.Id;
    }

    public void UpdateTimer()
    {
        mCurrentFrameTick = DateToTick(DateTime.Now);

        // Due timers are gathered first and fired afterwards, so a callback that calls RemoveTimer
        // does not change mTimerKeyList while it is being scanned.
        mTempTimerList.Clear();
        if (mTimerDic != null)
        {
            for (int i = 0; i < mTimerKeyList.Count; i++)
            {
                if (mTimerDic.ContainsKey(mTimerKeyList[i]))
                {
                    Timer currentTimer = mTimerDic[mTimerKeyList[i]];
                    // Strictly greater: a 1000 ms timer started at tick 5000 fires on the first
                    // update at tick 6001 or later.
                    if (mCurrentFrameTick - currentTimer.StartTick > currentTimer.ElapseTime)
                    {
                        mTempTimerList.Add(currentTimer);
                    }
                }
            }

            for (int i = 0; i < mTempTimerList.Count; i++)
            {
                TimerCallBack callBack = mTempTimerList[i].CallBack;
                if (callBack != null)
                {
                    callBack(mTempTimerList[i].Id);
                }

                // Restarts from this frame's tick, so lateness is not carried over: fired at 6040,
                // it is next due after 7040.
                mTempTimerList[i].StartTick = mCurrentFrameTick;
            }
        }
    }

    public bool ResetTimer(ulong id, bool isFull = false)
    {
        if (mTimerDic.ContainsKey(id))
        {
            if (isFull)
            {
                // A zero interval makes the timer fire on every update where the tick has advanced
                // by at least 1 ms.
                mTimerDic[id].ElapseTime = 0;
            }
            else
            {
                mTimerDic[id].StartTick = mCurrentFrameTick;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// 移除timer
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool RemoveTimer(ulong id)
    {
        if (mTimerKeyList.Contains(id))
        {
            mTimerKeyList.Remove(id);
        }

        if (mTimerDic.ContainsKey(id))
        {
            return mTimerDic.Remove(id);
        }

        return false;
    }

    public long DateToTick(DateTime time)
    {
        return (long) (time - CTIME_UTC_BEGIN).TotalMilliseconds;
    }
}
