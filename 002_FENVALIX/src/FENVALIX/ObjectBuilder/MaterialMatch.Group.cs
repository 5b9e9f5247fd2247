using System;
using System.Collections.Generic;

namespace FENVALIX.ObjectBuilder
{
    /// <summary>
    /// The cases of a material match as a group: each case is a MaterialComponent named after its
    /// key, in key order.
    /// </summary>
    public partial class MaterialMatch
    {
        public IQJObject GetComponentByIndex(int index)
        {
            List<string> keys = GetKeys();
            if (index < 0 || index >= keys.Count)
                return null;
            return new MaterialComponent(keys[index], null, null);
        }

        public int GetIndexOfComponent(IQJObject c)
        {
            if (c == null)
                return -1;
            return GetKeys().IndexOf(c.DisplayName);
        }

        public List<IQJObject> GetSubComponents(string componentKey)
        {
            switch (componentKey)
            {
                case QJComponentType.MATERIAL_COMPONENT:
                    return GetKeys().ConvertAll(x => new MaterialComponent(x, null, null) as IQJObject);
                default:
                    return null;
            }
        }

        public List<IQJObject> GetSubComponents(string componentKey, Predicate<IQJObject> condition)
        {
            List<IQJObject> source = GetSubComponents(componentKey);
            if (condition == null || source == null)
                return source;
            return source.FindAll(condition);
        }

        public bool Contains(string componentKey, Predicate<IQJObject> condition)
        {
            List<IQJObject> components = GetSubComponents(componentKey, condition);
            return components != null && components.Count > 0;
        }

        /// <summary>
        /// Adds an empty case named after the component; false when that case exists already.
        /// </summary>
        public bool AddComponent(IQJObject c)
        {
            if (c == null || MaterialMatchDic.ContainsKey(c.DisplayName))
                return false;
            MaterialMatchDic.Add(c.DisplayName, new List<string>());
            return true;
        }

        /// <summary>
        /// Drops every case and leaves the main context.
        /// </summary>
        public bool DeleteGroup()
        {
            MaterialMatchDic.Clear();
            activeMatchName = string.Empty;
            defaultMatchName = string.Empty;
            if (mainC != null)
                mainC.RemoveComponent(this);
            return true;
        }
    }
}
