/*
 * Represents a named material in an object-building model. It stores its group only as a hash and
 * looks the group up through the main context each time it is asked. Equality is by reference, so
 * two instances with the same name are never equal. The group can be cleared through SetGroup but
 * never assigned there. GetGroup and SetGroup read mainC, which the constructor sets.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

namespace FENVALIX.ObjectBuilder {
    public class MaterialComponent : IQJGroupable, IQJObject, IEquatable<IQJObject>
    {
        public String MatName;
        public int testNum;
        /// <summary>
        /// The context is left out of JSON output.
        /// </summary>
        [JsonIgnore]
        protected IQJMainObject mainC;
        /// PUBLIC
        public MaterialComponent(String matName, IQJGroup grp, IQJMainObject mainC)
        {
            this.DisplayName = matName;
            this.MatName = matName;
            // -1 means no group, and GetGroup returns null for it.
            this.grpHash = (grp == null) ? -1 : grp.Hash;
            SetMainContext(mainC);
        }
        //IQJObject-specific
        public String ComponentType
        {
            get { return "Material"; }
            // The setter discards the value, so the type always stays "Material".
            set { }
        }
        public int Hash { get; set; }
        public int LayerIndex { get; set; }
        public string DisplayName { get; set; }
        public string TemplateName { get; set; }

        private static bool AreObjectsEqual(IQJObject x, IQJObject y)
        {
            // Only the same instance, or two nulls, counts as equal. Because of the identity
            // check, the ComponentType test never changes the result.
            return (x != null && y != null && (object)x == (object)y && x.ComponentType == y.ComponentType)
                || (x == null && y == null);
        }
        public override int GetHashCode()
        {
            // Hashing stays reference-based, which matches the identity equality used by ==.
            return base.GetHashCode();
        }
        public override bool Equals(System.Object obj)
        {
            return base.Equals(obj);
        }
        public bool Equals(IQJObject other)
        {
            return AreObjectsEqual(this, other);
        }
        public static bool operator ==(MaterialComponent c1, IQJObject c2)
        {
            return AreObjectsEqual(c1, c2);
        }
        public static bool operator !=(MaterialComponent c1, IQJObject c2)
        {
            return !(c1 == c2);
        }
        public void SetMainContext(IQJMainObject mainContext)
        {
            mainC = mainContext;
        }
        public IQJMainObject GetMainContext()
        {
            return mainC;
        }
        public bool IsGrouped()
        {
            // Returns true even when grpHash is -1.
            return true;
        }
        int grpHash = -1;
        public int GetGroupHash()
        {
            return grpHash;
        }
        public bool SetGroup(IQJGroup grp)
        {
            // Only null is accepted, and it detaches from the current group. It returns true if
            // there was one and false otherwise. Any non-null group throws.
            if (grp == null)
            {
                var currgrp = GetGroup();
                if (currgrp != null)
                {
                    currgrp.RemoveComponent(this);
                    mainC.RemoveMaterialFromGroup(this, currgrp);
                    return true;
                }
                return false;
            }
            throw new InvalidOperationException();
        }
        public IQJGroup GetGroup()
        {
            if (grpHash == -1)
            {
                return null;
            }
            // A MaterialGroup with this hash is used first. A MaterialPart is tried only if none
            // is found.
            var result = mainC.GetComponentByHash("MaterialGroup", grpHash) as IQJGroup;
            if(result == null)
            {
                result = mainC.GetComponentByHash("MaterialPart", grpHash) as IQJGroup;
            }
            return result;
        }
    }
}
