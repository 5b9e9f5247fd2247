using System;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
    /// <summary>
    /// One listener of a notification name: the method to call and the object it belongs to,
    /// which is how the listener is found again when it is removed.
    /// </summary>
    public class Observer
    {
        private readonly Action<INotification> notifyMethod;

        public object NotifyContext { get; private set; }

        public Observer(Action<INotification> notifyMethod, object notifyContext)
        {
            this.notifyMethod = notifyMethod;
            NotifyContext = notifyContext;
        }

        public void NotifyObserver(INotification notification)
        {
            notifyMethod(notification);
        }
    }
}
