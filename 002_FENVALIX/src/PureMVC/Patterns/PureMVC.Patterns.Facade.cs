/*
 * Holds one Model, View and Controller and forwards every proxy, mediator and command call to the
 * matching one. The constructor sets the static instance and then builds the three parts. All
 * three SendNotification overloads end in the virtual three-argument one, which wraps the values
 * in a Notification and has the View deliver it right away to that name's listeners.
 */
using System;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// The single entry point to the commands (Controller), mediators (View) and proxies (Model).
    /// The app has exactly one facade, RALNOZA.Core.Main.QCFacade.
    /// </summary>
    public class Facade : IFacade
    {
        protected static IFacade m_instance;

        protected Model m_model;
        protected View m_view;
        protected Controller m_controller;

        /// <summary>
        /// The facade being constructed becomes the one every Notifier reads.
        /// </summary>
        protected Facade()
        {
            // Assigned before InitializeFacade, so an override that reads Instance gets this
            // facade instead of asking QCFacade for one. Each later construction overwrites it.
            m_instance = this;
            InitializeFacade();
        }

        /// <summary>
        /// The app's facade; read before Main has created it, it is created here.
        /// </summary>
        public static IFacade Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // With no facade yet, this asks QCFacade for one. It then returns m_instance,
                    // which in the shown code only the Facade constructor assigns.
                    RALNOZA.Core.Main.QCFacade.Instance();
                }
                return m_instance;
            }
        }

        protected virtual void InitializeFacade()
        {
            m_model = new Model();
            m_view = new View();
            // The Controller is handed the same View that holds the mediators, so m_view must be
            // built first.
            m_controller = new Controller(m_view);
        }

        public void SendNotification(string notificationName)
        {
            SendNotification(notificationName, null, null);
        }

        public void SendNotification(string notificationName, object body)
        {
            SendNotification(notificationName, body, null);
        }

        public virtual void SendNotification(string notificationName, object body, string type)
        {
            // Overriding this overload affects every send, since the two shorter ones pass null
            // body and type to it.
            m_view.NotifyObservers(new Notification(notificationName, body, type));
        }

        public void RegisterCommand(string notificationName, Type commandType)
        {
            m_controller.RegisterCommand(notificationName, commandType);
        }

        public void RemoveCommand(string notificationName)
        {
            m_controller.RemoveCommand(notificationName);
        }

        public bool HasCommand(string notificationName)
        {
            return m_controller.HasCommand(notificationName);
        }

        public void RegisterMediator(IMediator mediator)
        {
            m_view.RegisterMediator(mediator);
        }

        public IMediator RetrieveMediator(string mediatorName)
        {
            return m_view.RetrieveMediator(mediatorName);
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            return m_view.RemoveMediator(mediatorName);
        }

        public bool HasMediator(string mediatorName)
        {
            return m_view.HasMediator(mediatorName);
        }

        public void RegisterProxy(IProxy proxy)
        {
            m_model.RegisterProxy(proxy);
        }

        public IProxy RetrieveProxy(string proxyName)
        {
            return m_model.RetrieveProxy(proxyName);
        }

        public IProxy RemoveProxy(string proxyName)
        {
            return m_model.RemoveProxy(proxyName);
        }

        public bool HasProxy(string proxyName)
        {
            return m_model.HasProxy(proxyName);
        }
    }
}
