using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A command made of sub-commands, added in InitializeMacroCommand and run in the order they
    /// were added, each as a new instance and with the same notification.
    /// </summary>
    public class MacroCommand : Notifier, ICommand, INotifier
    {
        private readonly List<Type> m_subCommands = new List<Type>();

        public MacroCommand()
        {
            InitializeMacroCommand();
        }

        protected virtual void InitializeMacroCommand()
        {
        }

        protected void AddSubCommand(Type commandType)
        {
            m_subCommands.Add(commandType);
        }

        public void Execute(INotification notification)
        {
            foreach (Type commandType in m_subCommands)
            {
                ICommand command = (ICommand)Activator.CreateInstance(commandType);
                command.Execute(notification);
            }
        }
    }
}
