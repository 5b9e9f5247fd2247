using System.Collections.Generic;

namespace PureMVC.Interfaces
{
    /// <summary>
    /// The interface definition for a PureMVC Mediator.
    /// </summary>
    public interface IMediator
    {
        string MediatorName { get; }

        object ViewComponent { get; set; }

        /// <summary>
        /// The notification names this mediator is told about.
        /// </summary>
        IList<string> ListNotificationInterests();

        void HandleNotification(INotification notification);

        /// <summary>
        /// Called by the View when the Mediator is registered.
        /// </summary>
        void OnRegister();

        /// <summary>
        /// Called by the View when the Mediator is removed.
        /// </summary>
        void OnRemove();
    }
}
