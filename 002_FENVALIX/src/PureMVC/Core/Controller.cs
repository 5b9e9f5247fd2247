using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
    /// <summary>
    /// Maps notification names to command types. Each notification runs a new instance of the
    /// command, so commands keep no state between notifications.
    /// </summary>
    public class Controller
    {
        private readonly View view;
        private readonly Dictionary<string, Type> commandMap = new Dictionary<string, Type>();

        public Controller(View view)
        {
            this.view = view;
        }

        public void ExecuteCommand(INotification notification)
        {
            Type commandType;
            if (!commandMap.TryGetValue(notification.Name, out commandType))
            {
                return;
            }
            ICommand command = (ICommand)Activator.CreateInstance(commandType);
            command.Execute(notification);
        }

        /// <summary>
        /// Registering a name again replaces its command type.
        /// </summary>
        public void RegisterCommand(string notificationName, Type commandType)
        {
            if (!commandMap.ContainsKey(notificationName))
            {
                view.RegisterObserver(notificationName, new Observer(ExecuteCommand, this));
            }
            commandMap[notificationName] = commandType;
        }

        public bool HasCommand(string notificationName)
        {
            return notificationName != null && commandMap.ContainsKey(notificationName);
        }

        public void RemoveCommand(string notificationName)
        {
            if (!HasCommand(notificationName))
            {
                return;
            }
            view.RemoveObserver(notificationName, this);
            commandMap.Remove(notificationName);
        }
    }
}
