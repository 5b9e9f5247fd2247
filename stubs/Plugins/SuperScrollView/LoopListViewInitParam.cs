// Stand-in for the SuperScrollView plug-in's LoopListViewInitParam (see README); callers only pass null.
namespace SuperScrollView
{
    public class LoopListViewInitParam
    {
    }
}
