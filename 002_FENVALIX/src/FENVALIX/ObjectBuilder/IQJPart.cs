/*
 * Part with a template name; exposes sub-components by one or several keys, single-key lookups
 * optionally filtered by predicate.
 */
using System;
using System.Collections.Generic;

namespace FENVALIX.ObjectBuilder
{
    public interface IQJPart : IQJObject
    {
        string TemplateName { get; set; }
        List<IQJObject> GetSubComponents(string componentKey);
        List<IQJObject> GetSubComponents(string componentKey, Predicate<IQJObject> condition);
        List<IQJObject> GetSubComponents(string[] componentKeys);
    }
}
