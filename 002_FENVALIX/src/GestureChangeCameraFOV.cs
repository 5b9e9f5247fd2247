/*
 * Lets a two-finger pinch change the field of view of the camera on this object, but only while
 * HouseModelController reports the roaming state. OnEnable subscribes to the static EasyTouch
 * events, and OnDisable and OnDestroy both unsubscribe. A two-finger touch sets the pinch flag and
 * turns pinch on and twist off, and pinch end clears the flag and turns twist back on. Start
 * records the first field of view so ResetCameraFOV can restore it.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
/// <summary>
/// 双指缩放
/// </summary>
public class GestureChangeCameraFOV : MonoBehaviour
{
    private Camera mMainCamera;
    /// <summary>
    /// True from a roaming two-finger start until the pinch ends, and read by other code through
    /// IsPinch.
    /// </summary>
    private bool mIsPinch;
    /// <summary>
    /// Read in Start, so ResetCameraFOV does nothing useful before Start has run.
    /// </summary>
    private float mInitFov;

    int MIN_FOV = 20;//定义最小视野
    int MAX_FOV =130;//定义最大视野

    void Start()
    {
        mMainCamera = GetComponent<Camera>();
        // EasyTouch is added to the parent only when a parent exists; with no parent, no instance
        // is created here.
        if (transform.parent)
        {
            EasyTouch easyTouchUp = transform.parent.gameObject.AddComponent<EasyTouch>();
            easyTouchUp.minPinchLength = 0.1f;
            easyTouchUp.minTwistAngle = 0.1f;
        }
        mInitFov = mMainCamera.fieldOfView;
    }

    void OnEnable()
    {
        EasyTouch.On_TouchStart2Fingers += OnTouchStart2Fingers;
        EasyTouch.On_PinchIn += OnPinchIn;
        EasyTouch.On_PinchOut += OnPinchOut;
        EasyTouch.On_PinchEnd += OnPinchEnd;
    }

    /// <summary>  
      /// 是否执行缩放  
      /// </summary>  
      /// <returns>The pinch.</returns>  
    public bool IsPinch()
    {
        return mIsPinch;
    }
    /// <summary>
    /// 重置视野大小
    /// </summary>
    public void ResetCameraFOV()
    {
        if (mMainCamera)
        {
            // Restores the value captured in Start.
            mMainCamera.fieldOfView = mInitFov;
        }
    }

    void OnTouchStart2Fingers(Gesture gesture)
    {
        if (HouseModelController.instance.IsRoamingState())
        {
            mIsPinch = true;
            EasyTouch.SetEnableTwist(false);
            EasyTouch.SetEnablePinch(true);
        }
    }

    void OnPinchIn(Gesture gesture)
    {
        if (HouseModelController.instance.IsRoamingState() && mMainCamera.fieldOfView<MAX_FOV)
        {
            // Scaling by frame time ties the change to elapsed time. For example, 0.02 s ×
            // deltaPinch 10 = 0.2, so the view widens by 0.4 degrees.
            float deltaSpeed = Time.deltaTime * gesture.deltaPinch;

            // Pinching fingers together widens the view. The limit is checked before adding, so
            // one step may go past MAX_FOV.
            mMainCamera.fieldOfView += deltaSpeed * 2;
           
        }
    }

    void OnPinchOut(Gesture gesture)
    {
        if (HouseModelController.instance.IsRoamingState() && mMainCamera.fieldOfView>MIN_FOV)
        {
            float deltaSpeed = Time.deltaTime * gesture.deltaPinch;
            // Spreading the fingers narrows the view, with the same step size as OnPinchIn.
            mMainCamera.fieldOfView -= deltaSpeed * 2;
        }
    }

    void OnPinchEnd(Gesture gesture)
    {
        // Runs even outside the roaming state. It turns twist back on but leaves pinch enabled.
        mIsPinch = false;
        EasyTouch.SetEnableTwist(true);
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    /// <summary>
    /// Removing a handler that is not subscribed has no effect in C#, so calling this from both
    /// OnDisable and OnDestroy is harmless.
    /// </summary>
    void UnsubscribeEvent()
    {
        EasyTouch.On_TouchStart2Fingers -= OnTouchStart2Fingers;
        EasyTouch.On_PinchIn -= OnPinchIn;
        EasyTouch.On_PinchOut -= OnPinchOut;
        EasyTouch.On_PinchEnd -= OnPinchEnd;
    }
}
