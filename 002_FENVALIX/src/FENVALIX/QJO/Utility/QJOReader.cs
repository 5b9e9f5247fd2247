/*QJOReader v0.1R6*/
using System.Collections.Generic;
using FENVALIX.QJO.Components;
using UnityEngine;

namespace FENVALIX.QJO.Utility
{
    /// <summary>
    ///     Note: This Class Should not be used by a Component to access other components,
    ///     UpdateEffect where this assumption would be wrong is the "Grid or Pattern Spawner"
    ///     but it would be in a Managent Module I think that this cannot be disassociated from the model the its own component
    /// </summary>
    public class QJOReader : System.IDisposable
    {
        /// <summary>
        /// The reader keeps a reference to the object, not a copy, so every lookup sees later
        /// changes to its Components.
        /// </summary>
        private readonly QJObject _context;

        /// <param name="qjo">The components dictionary of this will be the read context of the reader.</param>
        public QJOReader(QJObject qjo)
        {
            _context = qjo;
        }

        /// <summary>
        ///     To filter by name and hash please use linq with "Where and FirstOrDefault"
        ///     structures where you need to get a object with certain hash e.g. a Part with a material applied
        /// </summary>
        public IQJObject GetComponentByHash(string componentType, int hash)
        {
            try
            {
                // A missing type key, a null type or null Components throws inside the try and
                // comes back as null, the same as no component with that hash.
                var retVal = _context.Components[componentType].Find(x => x.Hash == hash);

                return retVal;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        ///     Explicit method to get Components by Type
        /// </summary>
        public List<IQJObject> GetComponentsOfType(string componentType)
        {
            try
            {
                // Returns the stored list itself, so adding to it or removing from it changes the
                // context. A missing type gives a fresh empty list that is not attached to the
                // context.
                return _context.Components[componentType];
            }
            catch
            {
                return new List<IQJObject>();
            }
        }

        /// <summary>
        ///     allows to retrieve all Components of a type filtered by condition
        /// </summary>
        public List<IQJObject> GetComponentsOfType(string componentType, System.Predicate<IQJObject> condition)
        {
            // FindAll throws on a null predicate, so a null condition returns the unfiltered
            // stored list instead.
            if (condition == null) return GetComponentsOfType(componentType);

            return GetComponentsOfType(componentType).FindAll(condition);
        }

        /// <summary>
        ///     allows to retrieve all the components of the given types
        /// </summary>
        public List<IQJObject> GetComponentsOfTypes(params string[] componentTypes)
        {
            List<IQJObject> combined = new List<IQJObject>();
            // componentTypes must not be null. A type listed twice adds its components twice.
            foreach (var type in componentTypes)
            {
                combined.AddRange(GetComponentsOfType(type));
            }
            return combined;
        }

        /// <summary>
        ///     allows to retrieve all Components of a type filtered by condition
        /// </summary>
        public List<IQJObject> GetComponentsOfTypes(string[] componentTypes, System.Predicate<IQJObject> condition)
        {
            if (condition == null) return GetComponentsOfTypes(componentTypes);
            return GetComponentsOfTypes(componentTypes).FindAll(condition);
        }

        /// <summary>
        ///     Default groupable is the one that is saved in IQJGroup, besides differences in visual or geometry
        ///     this defines the state of a part of QJObject that is taken into consideration in the mods tree and
        ///     other types of state logic it's also used as base state for "Default State" Spawners's "Variants"
        /// </summary>
        public IQJGroupable GetDefaultGroupable(IQJGroup scope)
        {
            if (scope == null)
                return null;
            try
            {
                // An unmapped group type logs an error and yields a null key, which the lookup
                // turns into null.
                var gComponent =
                    GetComponentByHash(GetGroupableComponentTypeFromGroup(scope), scope.DefaultComponentHash);
                return gComponent as IQJGroupable;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        ///     When the groupable is changed by using the library this value is updated.
        ///     - designs from last default state are saved as this value of a material.
        ///     - could be used by animations to define that difference in default material is supposed
        ///     to use a different animation from default.
        ///     - The tree background uses this information to set the color of the background stage
        /// </summary>
        public IQJGroupable GetActiveGroupable(IQJGroup scope)
        {
            if (scope == null)
                return null;

            try
            {
                // An ActiveComponentHash of -1 means no active choice, so the default is read
                // instead: active -1 with default 42 looks up 42.
                var activeGroupable = GetComponentByHash(GetGroupableComponentTypeFromGroup(scope),
                    scope.ActiveComponentHash == -1 ? scope.DefaultComponentHash : scope.ActiveComponentHash);
                return activeGroupable as IQJGroupable;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        ///     Scope is the Group Component that should be modified.
        ///     - In the case of a material to give an example this will change what the 3d object looks like
        /// </summary>
        public void SetActiveGroupable(IQJGroup grp, IQJGroupable groupable)
        {
            // The group is found again by grp's type and hash, so the instance held in the context
            // is the one changed. grp must not be null.
            var group = GetComponentByHash(grp.ComponentType, grp.Hash);
            // If the group is not found, is not an IQJGroup, or groupable is null, this throws and
            // is ignored, and the active option stays unchanged.
            try
            {
                ((IQJGroup)group).ActiveComponentHash = groupable.Hash;
            }
            catch
            {
            }
        }

        /// <summary>
        ///     Used to get all the groupables of a material group or to get all the materials in a part.
        /// </summary>
        public List<IQJGroupable> GetGroupablesOfType(IQJGroup scope, string componentType)
        {
            var groupables = new List<IQJGroupable>();

            if (scope == null)
                return groupables;

            // Only the entry for componentType is read. Hashes that match nothing, or match a
            // non-IQJGroupable, are dropped, and the order follows the stored hash list.
            foreach (var ct in scope.ComponentHashes.Keys)
            {
                if (ct == componentType)
                {
                    foreach (var h in scope.ComponentHashes[ct])
                    {
                        var c = GetComponentByHash(ct, h) as IQJGroupable;
                        if (c != null)
                            groupables.Add(c);
                    }

                    break;
                }
            }

            return groupables;
        }

        /// <summary>
        ///     Used to get all the groupables of a material group or to get all the materials in a part.
        /// </summary>
        public List<IQJGroupable> GetGroupablesOfType(IQJGroup scope, string componentType,
            System.Predicate<IQJGroupable> condition)
        {
            try
            {
                // A null condition makes FindAll throw, so this returns an empty list, unlike
                // GetComponentsOfType, which returns everything.
                return GetGroupablesOfType(scope, componentType).FindAll(condition);
            }
            catch
            {
                return new List<IQJGroupable>();
            }
        }


        /// <summary>
        ///     yes Implicit conversion would be nice and it is possible (public IQJObject(IQJGroup group) => _qjoComponent = group;)
        ///     But since I want to add a sanity check (validation/verification) later this might not be a possibility
        ///     unless I explicitly move all validation into the setter or user does a NULL check.
        /// </summary>
        private string GetGroupableComponentTypeFromGroup(IQJGroup group)
        {
            // Material groups and material parts hold Material options. Slots and slot groups hold
            // Part options.
            switch (group.ComponentType)
            {
                case "MaterialGroup":
                case "MaterialPart":
                    return "Material";
                case "Slot":
                case "SlotGroup":
                    return "Part";
                default:
                    Debug.LogError("No suitable IQJGroupable for::" + group.ComponentType);
                    return null;
            }
        }

        public IQJObject GetParentComponent(IQJChildComponent child)
        {
            // Parts are searched before the top-level object, so a Part sharing the hash wins.
            // Returns null when neither matches.
            var parent = GetComponentByHash("Part", child.ParentHash);
            if (parent == null)
            {
                parent = GetComponentByHash("QJObject", child.ParentHash);
            }
            return parent;
        }

        /// <summary>
        ///     Will find "the components that have a RELEVANCE..." that's a deprecated comment but not far from the truth
        ///     I think that when this method is applied is because there might be limitations to how data is structure
        ///     this could be a nice way to put it in the "future me" notes:
        /// - Name the data manipulated
        /// - Provide contextual Information
        /// - Describe what is the relationship between the data (entities)
        /// </summary>
        /// <param name="part"></param>
        public List<IQJObject> GetChildComponentsFromPart(Part part)
        {
            // Only Slot and MaterialPart count as children. Each of their entries must implement
            // IQJChildComponent, or the cast gives null and this throws.
            return GetComponentsOfTypes(new[] {"Slot", "MaterialPart"}, x =>
                (x as IQJChildComponent).ParentHash == part.Hash
            );
        }

        public static int GetParentHash(IQJChildComponent child)
        {
            return child.ParentHash;
        }

        public void Dispose()
        {
        }
    }
}
