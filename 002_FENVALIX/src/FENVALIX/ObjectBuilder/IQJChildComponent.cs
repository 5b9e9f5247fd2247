/*
 * Component linked to a parent by hash, which can be replaced through UpdateParentHash.
 */
namespace FENVALIX.ObjectBuilder
{
    public interface IQJChildComponent : IQJObject
    {
        int GetParentHash();
        IQJObject GetParentComponent();
        void UpdateParentHash(int newHash);
    }
}
