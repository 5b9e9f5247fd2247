namespace FourDCollection
{
    /// <summary>
    /// Base of the 4D collection list entries, as in the other list folders.
    /// </summary>
    public class Data
    {

    }
}
