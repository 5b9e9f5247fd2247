/*
 * Base for objects that send notifications: each instance keeps a facade reference and passes
 * every SendNotification overload straight to it with the same arguments.
 */
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notifier : INotifier
    {
        /// <summary>
        /// Field initializers run before the constructor body, so each instance reads the facade
        /// singleton once when it is built and keeps that reference.
        /// </summary>
        IFacade m_facade = PureMVC.Patterns.Facade.Instance;

        protected IFacade Facade
        {
            get
            {
                return m_facade;
            }
        }
        public Notifier()
        {
        }

        public virtual void SendNotification(string notificationName)
        {
            m_facade.SendNotification(notificationName);
        }

        public virtual void SendNotification(string notificationName, object body)
        {
            m_facade.SendNotification(notificationName, body);
        }

        public virtual void SendNotification(string notificationName, object body, string type)
        {
            m_facade.SendNotification(notificationName, body, type);
        }
    }
}
