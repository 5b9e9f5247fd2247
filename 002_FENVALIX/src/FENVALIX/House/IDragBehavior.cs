/*
 * Drag behavior contract with begin and end hooks; DoDrag returns an untyped object.
 */
namespace FENVALIX.House
{
    public interface IDragBehavior
    {
        void BeginDrag();
        void EndDrag();
        object DoDrag();
    }
}
