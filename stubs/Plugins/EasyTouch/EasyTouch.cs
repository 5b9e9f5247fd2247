// Stand-in for the EasyTouch plug-in's HedgehogTeam.EasyTouch.EasyTouch and Gesture (see README).
// No gesture is recognised from raw touches here: the Player or a test raises the events with the
// Raise methods, and they reach the handlers only while the gesture kind is enabled.
namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public float deltaPinch;
    }

    public class EasyTouch : UnityEngine.MonoBehaviour
    {
        public delegate void TouchStart2FingersHandler(Gesture gesture);
        public delegate void PinchInHandler(Gesture gesture);
        public delegate void PinchOutHandler(Gesture gesture);
        public delegate void PinchEndHandler(Gesture gesture);

        public static event TouchStart2FingersHandler On_TouchStart2Fingers;
        public static event PinchInHandler On_PinchIn;
        public static event PinchOutHandler On_PinchOut;
        public static event PinchEndHandler On_PinchEnd;

        private static bool enablePinch = true;
        private static bool enableTwist = true;

        public float minPinchLength;
        public float minTwistAngle;

        public static void SetEnablePinch(bool enable)
        {
            enablePinch = enable;
        }

        public static void SetEnableTwist(bool enable)
        {
            enableTwist = enable;
        }

        public static void RaiseTouchStart2Fingers(Gesture gesture)
        {
            if (On_TouchStart2Fingers != null) On_TouchStart2Fingers(gesture);
        }

        public static void RaisePinchIn(Gesture gesture)
        {
            if (enablePinch && On_PinchIn != null) On_PinchIn(gesture);
        }

        public static void RaisePinchOut(Gesture gesture)
        {
            if (enablePinch && On_PinchOut != null) On_PinchOut(gesture);
        }

        public static void RaisePinchEnd(Gesture gesture)
        {
            if (enablePinch && On_PinchEnd != null) On_PinchEnd(gesture);
        }
    }
}
