using System;
using System.Collections.Generic;

namespace FENVALIX.ObjectBuilder
{
    public abstract partial class IQJSlot
    {
        /// <summary>
        /// True when at least one part of that key in this slot meets the condition (any, with no
        /// condition).
        /// </summary>
        public virtual bool Contains(string componentKey, Predicate<IQJObject> condition)
        {
            List<IQJObject> components = GetSubComponents(componentKey, condition);
            return components != null && components.Count > 0;
        }
    }
}
