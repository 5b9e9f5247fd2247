using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace FENVALIX.ObjectBuilder
{
    /// <summary>
    /// Implements IQJObject with GetMainContext
    /// </summary>
    public abstract class BaseQJOComponent : IQJObject, IEquatable<IQJObject>
    {
        private static bool AreObjectsEqual(IQJObject x, IQJObject y)
        {
            // Equality needs both type and hash, so the same hash under two component types means
            // two different pieces. Two nulls are equal; one null is not.
            if (x != null && y != null && x.Hash == y.Hash && x.ComponentType == y.ComponentType)
            {
                return true;
            }

            return (x == null && y == null);
        }

        public abstract string ComponentType { get; set; }
        /// <summary>
        /// Not serialized, so after loading from JSON it stays null until SetMainContext is called.
        /// </summary>
        [JsonIgnore] protected IQJMainObject mainC;

        public int Hash { get; set; }
        
        public int LayerIndex
        {
            get; set;
        }

        public string DisplayName
        {
            get; set;
        }

        public virtual void SetMainContext(IQJMainObject mainContext)
        {
            mainC = mainContext;
        }

        public IQJMainObject GetMainContext()
        {
            return mainC;
        }

        /// <summary>
        /// GetHashCode and Equals(object) keep reference identity. The type-and-hash rule applies
        /// only through Equals(IQJObject), == and !=.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Hashes are unique for every IQJObject instance in a QJObject, it means that a document can't
        /// be mixed with documents or it will result in another thing entirely.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        
        /// <summary>
        /// Hashes are unique for every IQJObject instance in a QJObject, it means that a document can't
        /// be mixed with documents or it will result in another thing entirely.
        /// </summary>
        public virtual bool Equals(IQJObject other)
        {
            return AreObjectsEqual(this, other);
        }

        /// <summary>
        /// AreObjectsEqual takes interfaces, so its null checks compare references and never call
        /// back into this operator.
        /// </summary>
        public static bool operator ==(BaseQJOComponent x, IQJObject y)
        {
            return AreObjectsEqual(x, y);
        }

        public static bool operator !=(BaseQJOComponent x, IQJObject y)
        {
            return !(x == y);
        }
    }
}
