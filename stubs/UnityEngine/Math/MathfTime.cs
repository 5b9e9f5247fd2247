// Stand-in for Unity's UnityEngine.Mathf (see README): the overloads that step by the frame time.
namespace UnityEngine
{
    public partial struct Mathf
    {
    }
}
