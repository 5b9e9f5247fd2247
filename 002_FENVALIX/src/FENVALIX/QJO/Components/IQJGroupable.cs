namespace FENVALIX.QJO.Components
{
    /// <summary>
    /// A component that can stand in a group (IQJGroup) and be its default or active member.
    /// </summary>
    public interface IQJGroupable : IQJObject
    {
    }
}
