/*
 * Builds a component tree from a Unity transform hierarchy and keeps it serialisable with
 * Json.NET. QJObject walks the direct children of a transform. Children with the slot prefix
 * become Slot entries, children with a material-part prefix become MaterialPart entries, and every
 * component is stored in a dictionary keyed by its ComponentType string. Components refer to each
 * other only by integer hashes: a child records its parent's Hash, a grouped item records its
 * group's Hash, and these are resolved through the main context's GetComponentByHash. A Slot can
 * join a SlotGroup that has the same SlotID, and an ungrouped Slot acts as its own group.
 */
using Newtonsoft.Json;
using FENVALIX.ObjectBuilder;
using FENVALIX.QJO.View;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FENVALIX.ObjectBuilder
{
    public class QJObject : BaseQJOComponent, IQJMainObject, IQJPart
    {
        // Custom Defines
        private const int _latestVersion = 4;
        /// <summary>
        /// Json.NET does not serialise this private field, but it does serialise the public Version
        /// property, and setting that property runs the upgrade check.
        /// </summary>
        private int version;
        /// <summary>
        /// Hash of the group this object belongs to, with -1 meaning no group; IsGrouped, GetGroup
        /// and SetGroup all test against -1. JsonRequired makes deserialisation fail when the field
        /// is absent from the JSON.
        /// </summary>
        [JsonRequired]
        public int grpHash = -1;
        /// <summary>
        /// Every component, keyed by its ComponentType string. GetSubComponents narrows a list to
        /// this object's direct children by comparing each entry's parent hash with Hash.
        /// </summary>
        [JsonRequired]
        public Dictionary<string, List<IQJObject>> components = new Dictionary<string, List<IQJObject>>();

        /// <summary>
        /// Used by QJObjectConverter, which creates an empty instance and lets the serializer fill
        /// its fields, so none of the Init logic runs on load.
        /// </summary>
        public QJObject() { }

        /// <summary>
        /// Builds a root object: grpHash stays -1, LayerIndex is 0 and the object is its own main
        /// context.
        /// </summary>
        public QJObject(Transform t, string objName = null)
        {
            Init(t, null, null, objName);
        }
        /// <summary>
        /// Builds an object nested in a group, and throws InvalidOperationException if grp or
        /// context is missing. If grp already has a QJObject child whose DisplayName equals the
        /// transform name, the constructor returns after setting only the two names, so this
        /// instance gets no hash, children, context or group membership.
        /// </summary>
        public QJObject(Transform t, IQJGroup grp, IQJMainObject context, string objName = null)
        {
            DisplayName = string.IsNullOrEmpty(objName) ? t.name : objName;
            TemplateName = t.name;

            // Either group or context reference is missing
            if (grp == null || context == null)
            {
                throw new InvalidOperationException();
            }

            // Attempt to fetch existing object
            List<IQJObject> filteredComponentList = grp.GetSubComponents(ComponentType);
            if (filteredComponentList != null)
            {
                int existingIndex = filteredComponentList.FindIndex(x => x.DisplayName == t.name);
                if (existingIndex != -1)
                {
                    return;
                }
            }

            Init(t, grp, context, objName);
        }

        /// <summary>
        /// The setter ignores its value, so deserialisation cannot change the type key.
        /// </summary>
        public override string ComponentType { get { return QJComponentType.QJ_OBJECT; } set { return; } }
        public string TemplateName { get; set; }
        /// <summary>
        /// Any value below 4 triggers UpdateVersion, which stores 4; e.g. a deserialised Version of
        /// 2 reads back as 4.
        /// </summary>
        public int Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
                if (_latestVersion > version)
                {
                    UpdateVersion();
                }
            }
        }

        /// <summary>
        /// Initializes object, collapsing all child slot and material components to current object
        /// </summary>
        /// <param name="t">Transform reference to build data from</param>
        private void Init(Transform t, IQJGroup grp, IQJMainObject context, string objName = null)
        {
            DisplayName = string.IsNullOrEmpty(objName) ? t.name : objName;
            TemplateName = t.name;
            // Assigned through the property so the version check runs; with the latest value it
            // changes nothing.
            Version = _latestVersion;
            // A grouped object sits one layer below its group, so a group at LayerIndex 2 gives 3.
            // Without a group the object is a root at layer 0.
            if (grp != null)
            {
                grpHash = grp.Hash;
                LayerIndex = grp.LayerIndex + 1;
            }
            else
            {
                grpHash = -1;
                LayerIndex = 0;
            }

            // Hash must be set before the children are built, because each Slot copies its
            // parent's Hash into parentHash.
            Hash = GetHashCode();
            // Only direct children are scanned. The slot prefix is tested first, so a name
            // starting with that letter becomes a Slot even if it would also match another prefix.
            // Names that match neither prefix are ignored.
            foreach (Transform childTransform in t)
            {
                if (childTransform.name.StartsWith(QJObjectStartsChar.Slot))
                {
                    IQJObject s = new Slot(this, childTransform, this);
                    // The Slot constructor already files itself through context.AddComponent,
                    // which here is this object. AddComponent skips an entry already in its list,
                    // so this second call adds nothing.
                    AddComponent(s, t);
                }
                else if (childTransform.name.StartsWith(QJObjectStartsChar.MaterialPart1) || childTransform.name.StartsWith(QJObjectStartsChar.MaterialPart2))
                {
                    IQJObject m = new MaterialPart(this, childTransform, this);
                    AddComponent(m, null);
                }
            }
            // Runs after the children are stored so that SetMainContext reaches every one of them.
            if (context != null)
            {
                SetMainContext(context);
            }
            else
            {
                SetMainContext(this);
            }
            // The object joins its group last, once its hash, layer and context are in place.
            if (grp != null)
            {
                grp.AddComponent(this);
            }
        }

        #region Update Versions
        /// <summary>
        /// Whatever the starting version, the method ends by storing 4.
        /// </summary>
        private void UpdateVersion()
        {
            if (version < 1)
            {
            }
            if (version < 2)
            {
            }
            if (version < 3)
            {
            }
            if (version < 4)
            {
            }
            version = 4;
        }
        #endregion

        /// <summary>
        /// Sets the global context reference for owner and all components inside
        /// </summary>
        /// <param name="mainContext">Main QJObject component to be assigned</param>
        public override void SetMainContext(IQJMainObject mainContext)
        {
            // Only this object's mainC takes the argument; each stored child is given this object
            // as its context instead.
            mainC = mainContext;
            foreach (List<IQJObject> list in components.Values)
            {
                foreach (IQJObject i in list)
                {
                    i.SetMainContext(this);
                }
            }
        }

        /// <summary>
        /// Updates hash reference for all child components
        /// </summary>
        /// <param name="newHash">New hash value to be used by references</param>
        public void UpdateHash(int newHash)
        {
            // Children are found by their current parentHash, which must still equal the old Hash.
            // That is why they are updated before Hash changes: in the reverse order none would be
            // found. GetSubComponents only returns IQJChildComponent entries, so the cast in the
            // loop is never null.
            List<IQJObject> childGroups = GetSubComponents(new string[] { QJComponentType.MATERIAL_PART, QJComponentType.SLOT });
            if (childGroups != null)
            {
                foreach (IQJObject c in childGroups)
                {
                    (c as IQJChildComponent).UpdateParentHash(newHash);
                }
            }
            Hash = newHash;
        }

        /// <summary>
        /// Converts component to string serialisation
        /// </summary>
        /// <returns>JSON string that serialises component</returns>
        public string Serialise()
        {
            // Produces indented JSON of the public fields and properties. On reading, IQJObject
            // entries can be rebuilt by QJObjectConverter, which picks the concrete type from
            // ComponentType.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public List<IQJObject> GetSubComponents(string componentKey)
        {
            return GetSubComponents(componentKey, null);
        }

        /// <summary>
        /// Always returns a new list, which is empty when the key is missing. An entry is kept only
        /// if it implements IQJChildComponent, its parent hash equals this Hash, and it passes
        /// condition when one is given.
        /// </summary>
        public List<IQJObject> GetSubComponents(string componentKey, Predicate<IQJObject> condition)
        {
            List<IQJObject> subList = new List<IQJObject>();
            if (components.ContainsKey(componentKey))
            {
                List<IQJObject> list = components[componentKey];
                if (list != null)
                {
                    foreach (IQJObject c in list)
                    {
                        IQJChildComponent child = c as IQJChildComponent;
                        if (child != null && child.GetParentHash() == Hash)
                        {
                            if (condition != null)
                            {
                                if (condition(c))
                                {
                                    subList.Add(c);
                                }
                            }
                            else
                            {
                                subList.Add(c);
                            }
                        }
                    }
                }
            }
            return subList;
        }

        /// <summary>
        /// Results are concatenated in key order, so a key repeated in componentKeys yields its
        /// entries twice.
        /// </summary>
        public List<IQJObject> GetSubComponents(string[] componentKeys)
        {
            List<IQJObject> allList = new List<IQJObject>();
            foreach (string componentKey in componentKeys)
            {
                allList.AddRange(GetSubComponents(componentKey));
            }
            return allList;
        }

        /// <summary>
        /// Returns the first entry of that type whose Hash matches, or null when none matches or
        /// the key is absent.
        /// </summary>
        public IQJObject GetComponentByHash(string componentKey, int hash)
        {
            if (components.ContainsKey(componentKey))
            {
                return components[componentKey].Find(x => x.Hash == hash);
            }
            return null;
        }

        /// <summary>
        /// Get inner component objects by key
        /// </summary>
        /// <param name="componentKey">Type of component</param>
        /// <returns>List of all components with specified type</returns>
        public List<IQJObject> GetComponents(string componentKey)
        {
            // Material components are not stored under their own key. They are gathered from every
            // MaterialGroup and from each MaterialPart whose IsGrouped is false. For every other
            // key the stored list itself is returned, not a copy, so a caller that changes it
            // changes this object.
            if (componentKey == QJComponentType.MATERIAL_COMPONENT)
            {
                List<IQJObject> allList = new List<IQJObject>();
                // Placeholder for if matgroups exist
                List<IQJObject> matGroups = GetComponents(QJComponentType.MATERIAL_GROUP);
                if (matGroups != null)
                {
                    foreach (IQJObject g in matGroups)
                    {
                        List<IQJObject> list = (g as IQJGroup).GetSubComponents(QJComponentType.MATERIAL_COMPONENT);
                        if (list != null)
                        {
                            allList.AddRange(list);
                        }
                    }
                }
                List<IQJObject> freeMatParts = GetComponents(QJComponentType.MATERIAL_PART, x => !(x as IQJGroupable).IsGrouped());
                if (freeMatParts != null)
                {
                    foreach (IQJObject p in freeMatParts)
                    {
                        List<IQJObject> list = (p as IQJGroup).GetSubComponents(QJComponentType.MATERIAL_COMPONENT);
                        if (list != null)
                        {
                            allList.AddRange(list);
                        }
                    }
                }
                return allList;
            }
            else if (components.ContainsKey(componentKey))
            {
                return components[componentKey];
            }
            // Unknown keys give a fresh empty list, never null.
            return new List<IQJObject>();
        }
        /// <summary>
        /// Get inner component objects by key, with condition filter
        /// </summary>
        /// <param name="componentKey">Type of component</param>
        /// <param name="condition">Specified condition as to what objects to return</param>
        /// <returns>List of all components with specified type and indicated condition</returns>
        public List<IQJObject> GetComponents(string componentKey, Predicate<IQJObject> condition)
        {
            if (condition == null)
            {
                return GetComponents(componentKey);
            }
            // Null entries are dropped. The result is a new list even when the unfiltered call
            // handed back the stored one.
            List<IQJObject> allList = GetComponents(componentKey);
            if (allList != null)
            {
                List<IQJObject> returnList = new List<IQJObject>();
                foreach (IQJObject c in allList)
                {
                    if (c != null && condition(c))
                    {
                        returnList.Add(c);
                    }
                }
                return returnList;
            }
            return new List<IQJObject>();
        }

        /// <summary>
        /// Get inner component objects by multiple keys
        /// </summary>
        /// <param name="componentKey">Array of component keys</param>
        /// <returns>List of all components with specified type</returns>
        public List<IQJObject> GetComponents(string[] componentKeys)
        {
            // Return large mixed list of all specified types
            List<IQJObject> returnList = new List<IQJObject>();
            foreach (string componentKey in componentKeys)
            {
                List<IQJObject> allList = GetComponents(componentKey);
                if (allList != null)
                {
                    returnList.AddRange(allList);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Each key goes through the filtered overload, so the material key still takes the
        /// gathering path.
        /// </summary>
        public List<IQJObject> GetComponents(string[] componentKeys, Predicate<IQJObject> condition)
        {
            List<IQJObject> returnList = new List<IQJObject>();
            foreach (string componentKey in componentKeys)
            {
                List<IQJObject> allList = GetComponents(componentKey, condition);
                if (allList != null)
                {
                    returnList.AddRange(allList);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Attempts to add component object to QJObject
        /// </summary>
        /// <param name="c">Component to be added</param>
        /// <param name="obj">??? Unused</param>
        public void AddComponent(IQJObject c, object obj)
        {
            // Entries are filed under their own ComponentType, and one already in that list is not
            // added again.
            string key = c.ComponentType;
            if (!components.ContainsKey(key))
            {
                components.Add(key, new List<IQJObject>() { c });
            }
            else if (!components[key].Contains(c))
            {
                components[key].Add(c);
            }
        }

        public void RemoveComponent(IQJObject c)
        {
            // A list emptied by removal stays in the dictionary under its key. Removing a
            // component that is not present does nothing.
            string key = c.ComponentType;
            if (components.ContainsKey(key))
            {
                if (components[key].Remove(c))
                {
                }
            }
        }

        /// <summary>
        /// Checks if current object is a component in a group or not
        /// </summary>
        /// <returns>True if in a group</returns>
        public bool IsGrouped()
        {
            // -1 marks no group.
            return grpHash != -1;
        }
        /// <summary>
        /// Get group hash
        /// </summary>
        /// <returns>Hash value</returns>
        public int GetGroupHash()
        {
            return grpHash;
        }
        /// <summary>
        /// Gets group component and returns reference
        /// </summary>
        /// <returns>Group component</returns>
        public IQJGroup GetGroup()
        {
            // Looks in the main context, not in this object. It tries a SlotGroup with the group
            // hash first, then a single Slot, since an ungrouped Slot can act as a group; it
            // returns null if neither is found.
            if (grpHash == -1)
            {
                return null;
            }
            else
            {
                IQJObject grp = mainC.GetComponentByHash(QJComponentType.SLOT_GROUP, grpHash);
                if (grp == null)
                {
                    grp = mainC.GetComponentByHash(QJComponentType.SLOT, grpHash);
                }
                if (grp != null)
                {
                    return grp as IQJGroup;
                }
            }
            return null;
        }
        /// <summary>
        /// Joins group query and updates necessary queries
        /// </summary>
        /// <param name="grp">Group component</param>
        /// <returns>True if succeeded</returns>
        public bool SetGroup(IQJGroup grp)
        {
            // Remove group
            if (grp == null)
            {
                // Leaving a group requires the old group to be found as a SlotGroup or a Slot,
                // otherwise InvalidOperationException is thrown. The object is removed from the
                // group and from the main context's lists before grpHash is reset, and
                // RemovePartFromGroup is called last.
                IQJObject oldGrp = mainC.GetComponentByHash(QJComponentType.SLOT_GROUP, grpHash);
                if (oldGrp == null)
                {
                    oldGrp = mainC.GetComponentByHash(QJComponentType.SLOT, grpHash);
                }
                if (oldGrp == null)
                {
                    throw new InvalidOperationException();
                }
                IQJGroup oldGroup = oldGrp as IQJGroup;
                oldGroup.RemoveComponent(this);
                mainC.RemoveComponent(this);
                grpHash = -1;
                mainC.RemovePartFromGroup(this, oldGroup);
                return true;
            }
            // Same group
            if (grp.Hash == grpHash)
            {
                // Joining the group the object is already in changes nothing and returns false.
                return false;
            }
            // Remove from previous group
            if (grpHash != -1)
            {
                // A previous group that can no longer be found is skipped rather than treated as
                // an error.
                IQJObject prevGrp = mainC.GetComponentByHash(QJComponentType.SLOT_GROUP, grpHash);
                if (prevGrp == null)
                {
                    prevGrp = mainC.GetComponentByHash(QJComponentType.SLOT, grpHash);
                }
                if (prevGrp != null)
                {
                    (prevGrp as IQJGroup).RemoveComponent(this);
                }
            }
            // Order: record the new hash, join the group, file this object in the main context's
            // components, then notify through AddPartToGroup.
            grpHash = grp.Hash;
            grp.AddComponent(this);
            mainC.AddComponent(this, null);
            mainC.AddPartToGroup(this, grp);
            return true;
        }

        /// <summary>
        /// Renames slot group with new group name
        /// </summary>
        /// <param name="sg">SlotGroup to rename</param>
        /// <param name="newName">New name to assign in string</param>
        public bool RenameSlotGroup(IQJGroup sg, string newName)
        {
            // Only a SlotGroup can be renamed. A plain Slot passed as the group returns false and
            // keeps its name.
            SlotGroup slotGrp = sg as SlotGroup;
            if (slotGrp != null)
            {
                sg.DisplayName = newName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds specified slot to specified slot group
        /// </summary>
        /// <param name="s">Slot component</param>
        /// <param name="sg">SlotGroup component</param>
        public void AddSlotToGroup(IQJObject s, IQJGroup sg)
        {
        }

        /// <summary>
        /// Removes specified slot from specified slot group
        /// </summary>
        /// <param name="s">Slot component</param>
        /// <param name="sg">SlotGroup component</param>
        public void RemoveSlotFromGroup(IQJObject s, IQJGroup sg)
        {
        }

        /// <summary>
        /// Updates all to attach parts to slot group
        /// </summary>
        /// <param name="p">Part to be added</param>
        /// <param name="sg">Slot group reference to add Part to</param>
        public void AddPartToGroup(IQJPart p, IQJGroup sg)
        {
        }

        /// <summary>
        /// Updates all to remove parts from slot group
        /// </summary>
        /// <param name="p">Part to be removed</param>
        /// <param name="sg">Slot group reference to remove Part from</param>
        public void RemovePartFromGroup(IQJPart p, IQJGroup sg)
        {
        }

        /// <summary>
        /// Updates all to delete Slot Group reference
        /// </summary>
        /// <param name="sg">Slot group reference to be removed</param>
        public void DeleteSlotGroup(IQJGroup sg)
        {
        }
        
        public void AddMaterialPartToGroup(IQJObject mp, IQJGroup mg)
        {
        }

        public void RemoveMaterialPartFromGroup(IQJObject mp, IQJGroup mg)
        {
        }

        public void AddMaterialToGroup(MaterialComponent mat, IQJGroup mg)
        {
        }

        public void RemoveMaterialFromGroup(MaterialComponent mat, IQJGroup mg)
        {
        }

        public void DeleteMaterialGroup(IQJGroup mg)
        {
        }

        public System.Collections.Generic.IEnumerable<IQJGroup> GetAllSlotGroupsOfLayer(int layer)
        {
            // Returns this object's direct Slot and SlotGroup children cast to IQJGroup. An entry
            // that does not implement IQJGroup becomes null in the result.
            List<IQJObject> returnList = GetSubComponents(new string[]{ QJComponentType.SLOT, QJComponentType.SLOT_GROUP });
            return returnList.ConvertAll<IQJGroup>(x=> x as IQJGroup);
            
        }

        public System.Collections.Generic.IEnumerable<IQJGroup> GetAllMatGroupsByPart(IQJPart part)
        {
            throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// A named attachment point taken from the transform tree. grpHash links it to a SlotGroup and
    /// parentHash to the owning part or object; both use -1 for none.
    /// </summary>
    public class Slot : IQJSlot, IQJGroupable, IQJChildComponent
    {
        // Data
        [JsonRequired]
        public int grpHash = -1;
        [JsonRequired]
        public int parentHash = -1;

        /// <summary>
        /// Used by QJObjectConverter before the serializer fills the fields.
        /// </summary>
        public Slot() { }

        /// <summary>
        /// Sets only the name and hash; parent, context and SlotID stay unset.
        /// </summary>
        public Slot(Transform t) { DisplayName = t.name; Hash = GetHashCode(); }

        /// <summary>
        /// SlotID is the second underscore-separated segment of the transform name, so "S_04_R"
        /// gives "04" and a name without '_' gives null. Layer and parent hash come from p when it
        /// is given, otherwise from context, so context must be non-null when p is null.
        /// </summary>
        public Slot(IQJPart p, UnityEngine.Transform t, IQJMainObject context)
        {
            SlotID = QJOSceneUtil.GetSlotIDFromTransform(t);
            DisplayName = t.name;
            LayerIndex = p == null ? context.LayerIndex : p.LayerIndex;
            parentHash = p == null ? context.Hash : p.Hash;
            Hash = GetHashCode();

            // When a context is given, the Slot files itself in the context's components.
            if (context != null)
            {
                SetMainContext(context);
                context.AddComponent(this, t);
            }
        }

        #region Override interface implementations
        override public string ComponentType { get { return QJComponentType.SLOT; } set { return; } }

        public bool IsGrouped()
        {
            return grpHash != -1;
        }

        public int GetGroupHash()
        {
            return grpHash;
        }

        /// <summary>
        /// Acts only when the Slot is grouped. An ungrouped Slot's GetGroup returns the Slot
        /// itself, and the IsGrouped check keeps it from being treated as its own previous group.
        /// Leaving a group also drops the attached parts and resets the active and default
        /// component hashes.
        /// </summary>
        private void RemoveSlotFromExistingGroup(IQJMainObject context)
        {
            IQJGroup prevGrp = IsGrouped() ? GetGroup() : null;
            if (prevGrp != null)
            {
                prevGrp.RemoveComponent(this);
                RemoveAllExistingParts(context);
                activeComponentHash = -1;
                defaultComponentHash = -1;
                grpHash = -1;
                context.RemoveSlotFromGroup(this, prevGrp);
            }
        }

        /// <summary>
        /// Applies the same rule as the scene helper, but to DisplayName: "S_04" gives "04", and a
        /// name without '_' gives null.
        /// </summary>
        private string GetSlotIDFromQJObject(IQJObject c)
        {
            string[] splits = c.DisplayName.Split('_');
            if (splits.Length > 1)
            {
                return splits[1];
            }
            return null;
        }

        /// <summary>
        /// A null group leaves the current group and returns true. The current group, or a group
        /// with a different SlotID, returns false. Otherwise the Slot leaves any old group first,
        /// then records and joins the new one and notifies the main context.
        /// </summary>
        public bool SetGroup(IQJGroup grp)
        {
            if (grp == null)
            {
                RemoveSlotFromExistingGroup(mainC);
                return true;
            }

            if (grpHash == grp.Hash)
            {
                return false;
            }
            
            if ((grp as IQJSlot).SlotID != SlotID)
            {
                return false;
            }

            RemoveSlotFromExistingGroup(mainC);
            grpHash = grp.Hash;
            grp.AddComponent(this);
            mainC.AddSlotToGroup(this, grp);
            return true;
        }

        /// <summary>
        /// An ungrouped Slot is its own group. A grouped Slot's group is looked up only as a
        /// SlotGroup through the main context, giving null if that hash is not found there.
        /// </summary>
        public IQJGroup GetGroup()
        {
            if (grpHash == -1)
            {
                return this;
            }
            else
            {
                IQJObject grp = mainC.GetComponentByHash(QJComponentType.SLOT_GROUP, grpHash);
                if (grp != null)
                {
                    return grp as IQJGroup;
                }
            }
            return null;
        }

        /// <summary>
        /// Deleting a Slot acting as its own group drops its attached parts and removes the Slot
        /// from the main context.
        /// </summary>
        public override bool DeleteGroup()
        {
            RemoveAllExistingParts(mainC);
            mainC.RemoveComponent(this);
            return true;
        }
        #endregion

        #region IQJChildComponent interface implementations
        public virtual int GetParentHash()
        {
            return parentHash;
        }
        /// <summary>
        /// The parent is the main context when the hashes match. Otherwise it is a Part, then a
        /// QJObject, with that hash in the main context, or null if neither exists.
        /// </summary>
        public virtual IQJObject GetParentComponent()
        {
            if (mainC.Hash == parentHash)
            {
                return mainC;
            }
            IQJObject p = mainC.GetComponentByHash(QJComponentType.PART, parentHash);
            if (p == null)
            {
                p = mainC.GetComponentByHash(QJComponentType.QJ_OBJECT, parentHash);
            }
            return p;
        }
        /// <summary>
        /// Changes only this Slot's record; QJObject.UpdateHash calls it before changing its own
        /// Hash.
        /// </summary>
        public virtual void UpdateParentHash(int newHash)
        {
            parentHash = newHash;
        }
        #endregion
    }
}
