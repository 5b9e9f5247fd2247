// Stand-in for DOTween's DG.Tweening enums and callback delegates (see README).
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        InOutQuad,
        OutSine,
        OutQuart,
        InBack,
    }

    public enum RotateMode
    {
        Fast,
        WorldAxisAdd,
    }

    public delegate void TweenCallback();
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}
