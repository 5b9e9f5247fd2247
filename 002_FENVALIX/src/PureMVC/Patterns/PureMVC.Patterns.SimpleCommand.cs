using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// Base of the commands: one instance runs per notification.
    /// </summary>
    public class SimpleCommand : Notifier, ICommand, INotifier
    {
        public virtual void Execute(INotification notification)
        {
        }
    }
}
