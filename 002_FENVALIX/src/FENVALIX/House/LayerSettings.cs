namespace FENVALIX.House
{
    /// <summary>
    /// Scene layers of the house objects.
    /// </summary>
    public enum LayerSettings
    {
        FOUNDATION = 8,
    }
}
