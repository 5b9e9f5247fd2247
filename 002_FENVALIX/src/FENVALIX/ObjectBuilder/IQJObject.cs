/*
 * Base component identity (type, hash, name, layer) with a link to its IQJMainObject context;
 * equatable with other IQJObjects.
 */
using System;

namespace FENVALIX.ObjectBuilder
{
    public interface IQJObject : System.IEquatable<IQJObject>
    {
        string ComponentType { get; set; }
        int Hash { get; set; }
        string DisplayName { get; set; }
        int LayerIndex { get; set; }

        void SetMainContext(IQJMainObject mainContext);
        IQJMainObject GetMainContext();
    }
}
