/*
 * Group of IQJObject components tracking an active and a default member, with index lookup and
 * key-based sub-component queries; adding, removing and deleting the group report success as a
 * bool.
 */
using System;
using System.Collections.Generic;

namespace FENVALIX.ObjectBuilder
{
    public interface IQJGroup : IQJObject
    {
        IQJObject GetDefaultComponent();
        IQJObject GetActiveComponent();
        IQJObject GetComponentByIndex(int index);
        int GetIndexOfComponent(IQJObject c);
        List<IQJObject> GetSubComponents(string componentKey);
        /// <summary>
        /// Key lookup narrowed to the components for which condition returns true.
        /// </summary>
        List<IQJObject> GetSubComponents(string componentKey, Predicate<IQJObject> condition);
        void SetActiveComponent(IQJObject c);
        void SetDefaultComponent(IQJObject c);
        bool Contains(string componentKey, Predicate<IQJObject> condition);
        bool AddComponent(IQJObject c);
        bool RemoveComponent(IQJObject c);
        bool DeleteGroup();
    }
}
