/*
 * Turns a UI Button into a cooldown button. InitBtn must run first: it hooks the click listener,
 * finds the child label and remembers the caption. A click disables the button, runs the caller's
 * action and starts a repeating one-second TimerManager timer that writes the seconds left onto
 * the label. On the last tick the caption, the count and interactability come back and the timer
 * is removed. mTimerId holds the live timer so a later click or OnDestroy can cancel it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 按钮倒计时
/// </summary>
public class ButtonCountDown : MonoBehaviour
{
    /// <summary>
    /// 当前倒计时
    /// </summary>
    int mCurrentTime;

    /// <summary>
    /// 倒计时精确度
    /// </summary>
    int mIntervalTime;

    /// <summary>
    /// 持续时间
    /// </summary>
    int mDurationTime = 10;

    /// <summary>
    /// 按钮说明
    /// </summary>
    string mBtnDesc;

    /// <summary>
    /// 按钮点击响应
    /// </summary>
    System.Action mClickCallBack;

    WaitForSeconds shortWait;
    Button mBtn;
    Text mBtnText;
    ulong mTimerId;

    public ButtonCountDown()
    {
    }

    /// <summary>
    /// 初始化按钮
    /// </summary>
    /// <param name="btn"></param>
    /// <param name="durationTime"></param>
    /// <param name="callBack"></param>
    /// <param name="btnTxt"></param>
    public void InitBtn(Button btn, int durationTime, System.Action callBack = null, string btnTxt = "")
    {
        mTimerId = 0;
        // Milliseconds handed to TimerManager.AddTimer, so each tick lands about once per second.
        mIntervalTime = 1000;
        mDurationTime = durationTime;
        mCurrentTime = durationTime;

        mClickCallBack = callBack;

        mBtn = btn;
        mBtn.interactable = true;

        // Needs a direct child named "Text" with a Text component; if Find returns null,
        // GetComponent throws.
        mBtnText = mBtn.transform.Find("Text").GetComponent<Text>();
        mBtn.onClick.AddListener(()=>{
            OnClickBtn();
        });

        // An empty btnTxt keeps the label's current text, which is still stored in mBtnDesc so it
        // can be restored after the countdown.
        if(!string.IsNullOrEmpty(btnTxt))
        {
            SetBtnName(btnTxt);
        }else{
            SetBtnName(mBtnText.text);
        }

        shortWait = new WaitForSeconds(1f);
    }

    void SetBtnName(string btnName)
    {
        mBtnDesc = btnName;

        mBtnText.text = mBtnDesc;
    }

    void OnClickBtn()
    {
        mBtn.interactable = false;

        if (mClickCallBack == null)
        {
        }
        else{
            mClickCallBack();
        }

        // Drops any earlier timer before a new one starts, so only one countdown can drive the
        // label.
        if (mTimerId > 0)
        {
            TimerManager.Instance.RemoveTimer(mTimerId);
            mTimerId = 0;
        }

        mTimerId = TimerManager.Instance.AddTimer(mIntervalTime, StartTimeDown);
        mBtnText.text = mCurrentTime.ToString();
    }

    void StartTimeDown(ulong tId)
    {
        // With a duration of 3, the click shows "3", the next two ticks show "2" and "1", and the
        // third tick takes this else branch and resets.
        if (this.mCurrentTime > 1)
        {
            this.mCurrentTime--;
            this.mBtnText.text = this.mCurrentTime.ToString();
        }
        else
        {
            // Resets the count so the next click starts from the full duration again.
            this.mCurrentTime = mDurationTime;
            this.mBtn.interactable = true;
            SetBtnName(this.mBtnDesc);
            TimerManager.Instance.RemoveTimer(tId);
            mTimerId = 0;
        }
    }

    void OnDestroy()
    {
        if (mTimerId > 0)
        {
            TimerManager.Instance.RemoveTimer(mTimerId);
            mTimerId = 0;
        }
    }
}
