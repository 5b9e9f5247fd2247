namespace FENVALIX.QJO.View
{
    /// <summary>
    /// An asset record of a QJO: the asset with its thumbnail and version.
    /// </summary>
    public interface IQJObjectData
    {
    }
}
