using System;

namespace PureMVC.Interfaces
{
    /// <summary>
    /// The interface definition for a PureMVC Facade: one place to register and reach the
    /// commands, mediators and proxies, and to send notifications to them.
    /// </summary>
    public interface IFacade : INotifier
    {
        void RegisterProxy(IProxy proxy);

        IProxy RetrieveProxy(string proxyName);

        IProxy RemoveProxy(string proxyName);

        bool HasProxy(string proxyName);

        /// <summary>
        /// A new instance of the command type runs for each notification of that name.
        /// </summary>
        void RegisterCommand(string notificationName, Type commandType);

        void RemoveCommand(string notificationName);

        bool HasCommand(string notificationName);

        void RegisterMediator(IMediator mediator);

        IMediator RetrieveMediator(string mediatorName);

        IMediator RemoveMediator(string mediatorName);

        bool HasMediator(string mediatorName);
    }
}
