/*
 * Component that stores its parent's hash as a settable property.
 */
namespace FENVALIX.QJO.Components
{
    public interface IQJChildComponent : IQJObject
    {
        int ParentHash { get; set; }
    }
}
