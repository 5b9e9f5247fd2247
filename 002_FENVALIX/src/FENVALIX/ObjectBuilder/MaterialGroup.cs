/*
 * Groups MaterialParts by hash so they can be handled as one material target: a part joins through
 * its own SetGroup, which calls back into this class's AddComponent. Additions and removals go
 * first to the base IQJMaterial handling, and only what the base refuses is treated as a
 * MaterialPart membership change. When the last member leaves, the group deletes itself from the
 * main context.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.ObjectBuilder
{
    /// <summary>
    /// One complete list of material cases. For example,
    /// it defines four material cases: "default", "upper_half", "read_detail", "lower_half"
    /// </summary>
    public class MaterialGroup : IQJMaterial
    {
        /// <summary>
        /// Hashes of the grouped MaterialParts
        /// </summary>
        [JsonRequired]
        public List<int> mpHashes = new List<int>();

        public MaterialGroup()
        {

        }

        /// <summary>
        /// The first member must be a MaterialPart; any other object throws after the fields are
        /// set but before the group is registered with the context. The group is registered only
        /// after that first part has joined.
        /// </summary>
        public MaterialGroup(string grpName, int layer, IQJObject first, IQJMainObject context)
        {
            this.LayerIndex = layer;
            this.DisplayName = grpName;
            this.Hash = GetHashCode();
            SetMainContext(context);

            MaterialPart mp = first as MaterialPart;
            if (mp != null)
            {
                mp.SetGroup(this);
                context.AddComponent(this);
            }
            else
                throw new System.InvalidOperationException();
        }

        /// <summary>
        /// The setter discards assignments, so the type key is always "MaterialGroup".
        /// </summary>
        public override string ComponentType
        {
            get { return "MaterialGroup"; }
            set { }
        }

        public override bool Contains(string componentKey, Predicate<IQJObject> condition)
        {
            return base.Contains(componentKey, condition);
        }

        /// <summary>
        /// If the base refuses a "Material", the result is false. A refused "MaterialPart" is
        /// recorded unless its hash is already listed, and any other type throws.
        /// </summary>
        public override bool AddComponent(IQJObject c)
        {
            if (!base.AddComponent(c))
            {
                if (c.ComponentType == "Material")
                {
                    return false;
                }
                else if (c.ComponentType == "MaterialPart")
                {
                    if (this.mpHashes.Contains(c.Hash))
                        return false;

                    this.mpHashes.Add(c.Hash);
                }
                else
                    throw new System.InvalidOperationException("Unable to AddComponent for " + c.ComponentType);
            }
            return true;
        }

        public override bool RemoveComponent(IQJObject c)
        {
            // Removing a member that is listed returns true. Removing one that is not listed
            // returns false, and a refused component of any other type throws.
            if (!base.RemoveComponent(c))
            {
                if (c.ComponentType == "MaterialPart")
                {
                    if (this.mpHashes.Remove(c.Hash))
                    {
                        // Removing the last member deletes the whole group, so the group never
                        // stays registered while it has no parts.
                        if (this.mpHashes.Count < 1)
                            DeleteGroup();
                    }
                    else
                        return false;
                }
                else
                    throw new System.InvalidOperationException();
            }
            return true;
        }

        public override List<IQJObject> GetSubComponents(string componentKey)
        {
            switch (componentKey)
            {
                case "Material":
                    return base.GetSubComponents(componentKey);
                case "MaterialPart":
                    // Members are found by asking mainC for MaterialParts whose group hash equals
                    // this group's Hash, and non-groupable objects are excluded by the type check.
                    return this.mainC.GetComponents(componentKey,
                        x => x is IQJGroupable && ((IQJGroupable)x).GetGroupHash() == this.Hash);
                default:
                    return null;
            }
        }

        public override bool DeleteGroup()
        {
            // The loop walks a copy because each SetGroup(null) leads back into RemoveComponent
            // here, which removes that hash from mpHashes.
            List<int> mpHashesCopy = new List<int>(this.mpHashes);
            foreach (int hash in mpHashesCopy)
            {
                IQJObject o = mainC.GetComponentByHash("MaterialPart", hash);
                if (o is IQJGroupable)
                    ((IQJGroupable)o).SetGroup(null);
            }

            // Only after every part has been detached are the group's own materials cleared and
            // the group unregistered from mainC.
            RemoveAllExistingMaterials(this.mainC);
            this.mainC.RemoveComponent(this);
            this.mainC.DeleteMaterialGroup(this);

            return true;
        }
    }
}
