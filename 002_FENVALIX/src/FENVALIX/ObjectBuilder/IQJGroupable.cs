/*
 * Object that may belong to one IQJGroup, also exposed by its hash.
 */
namespace FENVALIX.ObjectBuilder
{
    public interface IQJGroupable : IQJObject
    {
        bool IsGrouped();
        int GetGroupHash();
        IQJGroup GetGroup();
        bool SetGroup(IQJGroup grp);
    }
}
