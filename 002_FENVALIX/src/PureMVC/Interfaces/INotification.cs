namespace PureMVC.Interfaces
{
    /// <summary>
    /// The interface definition for a PureMVC Notification: a name, an optional body and an
    /// optional type.
    /// </summary>
    public interface INotification
    {
        string Name { get; }

        object Body { get; set; }

        string Type { get; set; }
    }
}
