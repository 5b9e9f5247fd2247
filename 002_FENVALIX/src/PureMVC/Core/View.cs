/*
 * Keeps mediators by name and, for each notification name, a list of Observers, and delivers a
 * notification to that list in registration order. RegisterMediator adds one Observer per name the
 * mediator lists, with the mediator as context. RemoveMediator removes observers by that context
 * for the names listed at removal, so both calls depend on the mediator listing the same names.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
    /// <summary>
    /// Keeps the mediators and, for every notification name, its listeners in the order they
    /// registered (commands and mediators alike).
    /// </summary>
    public class View
    {
        /// <summary>
        /// Keyed by MediatorName, so at most one mediator is stored per name.
        /// </summary>
        private readonly Dictionary<string, IMediator> mediatorMap = new Dictionary<string, IMediator>();
        private readonly Dictionary<string, List<Observer>> observerMap = new Dictionary<string, List<Observer>>();

        public void RegisterObserver(string notificationName, Observer observer)
        {
            List<Observer> observers;
            if (!observerMap.TryGetValue(notificationName, out observers))
            {
                observers = new List<Observer>();
                observerMap.Add(notificationName, observers);
            }
            // There is no duplicate check, so an observer added twice for a name is called twice
            // for each notification.
            observers.Add(observer);
        }

        /// <summary>
        /// Listeners added or removed while a notification is delivered take effect from the
        /// next notification on.
        /// </summary>
        public void NotifyObservers(INotification notification)
        {
            List<Observer> observers;
            if (!observerMap.TryGetValue(notification.Name, out observers))
            {
                return;
            }
            // Listeners may register or remove observers while this loop runs, and changing the
            // live list would shift the indexes; the snapshot keeps this delivery fixed.
            Observer[] copy = observers.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].NotifyObserver(notification);
            }
        }

        public void RemoveObserver(string notificationName, object notifyContext)
        {
            List<Observer> observers;
            if (!observerMap.TryGetValue(notificationName, out observers))
            {
                return;
            }
            // Contexts are compared by reference, so every observer this object added under the
            // name is removed, whatever callback it holds.
            observers.RemoveAll(o => o.NotifyContext == notifyContext);
            if (observers.Count == 0)
            {
                // Dropping the empty list lets NotifyObservers return at its first check.
                observerMap.Remove(notificationName);
            }
        }

        /// <summary>
        /// A mediator under a name already registered replaces the old one.
        /// </summary>
        public void RegisterMediator(IMediator mediator)
        {
            if (mediatorMap.ContainsKey(mediator.MediatorName))
            {
                // The old mediator's observers are removed and its OnRemove runs first, so the Add
                // below cannot throw on a duplicate key.
                RemoveMediator(mediator.MediatorName);
            }
            mediatorMap.Add(mediator.MediatorName, mediator);
            IList<string> interests = mediator.ListNotificationInterests();
            if (interests != null)
            {
                foreach (string name in interests)
                {
                    RegisterObserver(name, new Observer(mediator.HandleNotification, mediator));
                }
            }
            // Runs after the observers exist, so notifications sent from OnRegister already reach
            // this mediator.
            mediator.OnRegister();
        }

        public IMediator RetrieveMediator(string mediatorName)
        {
            IMediator mediator;
            // A null name returns null here instead of reaching the dictionary, which throws on a
            // null key.
            if (mediatorName == null || !mediatorMap.TryGetValue(mediatorName, out mediator))
            {
                return null;
            }
            return mediator;
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator = RetrieveMediator(mediatorName);
            if (mediator == null)
            {
                return null;
            }
            IList<string> interests = mediator.ListNotificationInterests();
            if (interests != null)
            {
                foreach (string name in interests)
                {
                    RemoveObserver(name, mediator);
                }
            }
            mediatorMap.Remove(mediatorName);
            mediator.OnRemove();
            return mediator;
        }

        public bool HasMediator(string mediatorName)
        {
            return mediatorName != null && mediatorMap.ContainsKey(mediatorName);
        }
    }
}
