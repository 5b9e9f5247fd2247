/*
 * Plain data record for one TimerManager entry: its id, the millisecond tick it last started from,
 * its interval in milliseconds and the callback, which receives the id.
 */
using UnityEngine;

public class Timer
{
    private ulong mId = 0;
    private long mStartTick = 0;
    private int mElapseTime = 0;
    private TimerCallBack mCallBack = null;

    public Timer()
    {
    }

    public ulong Id
    {
        get { return mId; }
        set { mId = value; }
    }

    public long StartTick
    {
        get { return mStartTick; }
        set { mStartTick = value; }
    }

    public int ElapseTime
    {
        get { return mElapseTime; }
        set { mElapseTime = value; }
    }

    public TimerCallBack CallBack
    {
        get { return mCallBack; }
        set { mCallBack = value; }
    }
}
