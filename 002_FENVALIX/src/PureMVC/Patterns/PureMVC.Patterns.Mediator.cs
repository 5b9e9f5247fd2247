/*
 * Base for named mediators that wrap one view component. The View calls ListNotificationInterests,
 * OnRegister and OnRemove, and routes matching notifications to HandleNotification; this class
 * does nothing in any of them.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// Base of every mediator: a name, the view component it looks after, and the notifications
    /// it wants.
    /// </summary>
    public class Mediator : Notifier, IMediator, INotifier
    {
        /// <summary>
        /// Mediators built without a name share this value, and View.RegisterMediator replaces an
        /// earlier mediator registered under the same name.
        /// </summary>
        public const string NAME = "Mediator";

        protected string m_mediatorName;

        protected object m_viewComponent;

        public Mediator() : this(NAME, null)
        {
        }

        public Mediator(string mediatorName) : this(mediatorName, null)
        {
        }

        /// <summary>
        /// A null name falls back to Mediator.NAME.
        /// </summary>
        public Mediator(string mediatorName, object viewComponent)
        {
            m_mediatorName = (mediatorName != null) ? mediatorName : NAME;
            m_viewComponent = viewComponent;
        }

        public virtual IList<string> ListNotificationInterests()
        {
            // An empty list means the View adds no observers, so the mediator receives nothing
            // until a subclass lists names.
            return new List<string>();
        }

        public virtual void HandleNotification(INotification notification)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }

        public virtual string MediatorName
        {
            get
            {
                return m_mediatorName;
            }
        }

        public virtual object ViewComponent
        {
            get
            {
                return m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }
    }
}
