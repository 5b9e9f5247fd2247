namespace PureMVC.Interfaces {

    /// <summary>
    /// The interface definition for a PureMVC Command.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="notification">The notification.</param>
        void Execute(INotification notification);
    }
}
