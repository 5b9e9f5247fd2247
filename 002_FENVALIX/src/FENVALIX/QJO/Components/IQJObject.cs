/*
 * Component identity fields: type, hash, display name and layer index.
 */
namespace FENVALIX.QJO.Components
{
    public interface IQJObject
    {
        string ComponentType { get; set; }
        int Hash { get; set; }
        string DisplayName { get; set; }
        int LayerIndex { get; set; }
    }
}
