// Stand-in for Unity's UnityEngine.CanvasGroup (see README).
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
}
