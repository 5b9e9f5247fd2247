/*
 * Holds named material match cases: each case name maps to an ordered list of material names.
 * Selecting a case with SetActiveComponent detaches every Material in mainC, then gives out the
 * listed materials one per target: material groups first, then material parts that belong to no
 * group, with any extra materials going to the last target. The active and default selections are
 * only strings, and the getters return new MaterialComponent objects that carry the case name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.ObjectBuilder
{
    /// <summary>
    /// A match of a material forms a match material case
    /// </summary>
    public partial class MaterialMatch : BaseQJOComponent, IQJGroup
    {
        /// <summary>
        /// Key is the material name, and the list are the matched list of material
        /// </summary>
        [JsonRequired]
        private Dictionary<string, List<string>> MaterialMatchDic = new Dictionary<string, List<string>>();
        public string defaultMatchName = string.Empty;
        private string activeMatchName = string.Empty;

        public MaterialMatch(IQJMainObject mainC)
        {
            SetMainContext(mainC);
        }

        public MaterialMatch()
        {

        }

        public override string ComponentType
        {
            get { return "MaterialMatch"; }
            set { }
        }


        /// <summary>
        /// The name comes from GetActiveComponent, which first fills in activeMatchName from the
        /// default when it is empty.
        /// </summary>
        public string GetActiveMatchName()
        {
            return GetActiveComponent().DisplayName;
        }

        public int Count
        {
            get { return MaterialMatchDic.Count; }
        }

        /// <summary>
        /// An existing key has its list replaced rather than merged. The caller's list object is
        /// stored as it is. The key becomes active by name only, and no materials are applied until
        /// SetActiveComponent runs.
        /// </summary>
        public void AddGroup(string key, List<string> matNames)
        {
            if (!this.MaterialMatchDic.ContainsKey(key))
                this.MaterialMatchDic.Add(key, matNames);
            else
                this.MaterialMatchDic[key] = matNames;
            this.activeMatchName = key;
        }

        /// <summary>
        /// The result holds the stored lists themselves, in dictionary enumeration order.
        /// </summary>
        public List<List<string>> GetAllMatchList()
        {
            List<List<string>> items = new List<List<string>>();

            foreach (var v in MaterialMatchDic.Values)
            {
                items.Add(v);
            }
            return items;
        }

        public List<string> GetGroup(string key)
        {
            // An unknown key gives a new empty list, and a known key gives the stored list itself,
            // so changes to it alter the case.
            List<string> result = new List<string>();
            if (this.MaterialMatchDic.ContainsKey(key))
                result = this.MaterialMatchDic[key];
            return result;
        }

        public Dictionary<string, List<string>> GetMaterialMatchDic()
        {
            // This returns the internal dictionary itself, so callers can change the cases
            // directly.
            return MaterialMatchDic;
        }

        public List<string> GetAllMatName()
        {
            List<string> res = new List<string>();
            foreach (List<string> list in MaterialMatchDic.Values)
            {
                // The lists are joined end to end and duplicates are kept, so a material used by
                // two cases appears twice.
                res.AddRange(list);
            }
            return res;
        }

        public List<string> GetKeys()
        {
            // Indexes into this list follow dictionary enumeration order, and SwitchMateialCase
            // depends on that order.
            List<string> res = new List<string>();
            foreach (string key in MaterialMatchDic.Keys)
            {
                res.Add(key);
            }
            return res;
        }

        public IQJObject GetActiveComponent()
        {
            // With no active case, the default's name becomes the active name. That name may be
            // empty when there are no cases.
            if (string.IsNullOrEmpty(activeMatchName))
                activeMatchName = GetDefaultComponent().DisplayName;
            return new MaterialComponent(activeMatchName, null, null);
        }

        /// <summary>
        /// Switch the selected material match case by index
        /// </summary>
        public void SwitchMateialCase(int index)
        {
            // An index outside the key list throws ArgumentOutOfRangeException from the list
            // indexer.
            SetActiveComponent(new MaterialComponent(GetKeys()[index], null, null));
        }

        public IQJObject GetDefaultComponent()
        {
            // Only when no case is active is the default reset to the first key; otherwise the
            // stored defaultMatchName is returned unchanged.
            if (string.IsNullOrEmpty(activeMatchName))
            {
                if (GetKeys().Count > 0)
                    defaultMatchName = GetKeys()[0];

                if (!string.IsNullOrEmpty(activeMatchName))
                    defaultMatchName = activeMatchName;
            }
            return new MaterialComponent(defaultMatchName, null, null);
        }

        public void SetActiveComponent(IQJObject c)
        {
            if (c != null)
            {
                string name = c.DisplayName;

                #region clear existing materials of all Parts and MaterialParts
                // Every Material in mainC is detached first, so materials from the previously
                // selected case do not pile up.
                var mtlDeletes = mainC.GetComponents("Material");
                foreach (var m in mtlDeletes)
                {
                    ((IQJGroupable)m).SetGroup(null);
                }
                #endregion;

                List<string> materials = GetGroup(name);

                List<IQJObject> mptf = new List<IQJObject>();//Material parts to be filled

                List<IQJObject> groups = mainC.GetComponents("MaterialGroup");
                // Only ungrouped parts (group hash -1) are direct targets; a grouped part gets its
                // material through its group.
                var tempMaterialParts = mainC.GetComponents("MaterialPart", x => ((IQJGroupable)x).GetGroupHash() == -1);

                //get all material part to be filled in this order: materialParts > materialGroups
                if (groups != null && groups.Count > 0)
                    mptf.AddRange(groups);
                if (tempMaterialParts != null)
                    mptf.AddRange(tempMaterialParts);

                // Materials are assigned by position; with materials [a,b,c,d] and targets
                // [G1,P1], G1 gets a and P1 gets b.
                int minLength = Mathf.Min(mptf.Count, materials.Count);
                for (int i = 0; i < minLength; i++)
                {
                    MaterialComponent newMtlCmp = new MaterialComponent(materials[i], (IQJMaterial)mptf[i], mainC);
                    ((IQJMaterial)mptf[i]).AddComponent(newMtlCmp);
                }

                //if there are more listed materials than material parts, the remaining materials are added to the last material part
                if (materials.Count > mptf.Count && mptf.Count > 0)
                {
                    for (int i = mptf.Count; i < materials.Count; i++)
                    {
                        MaterialComponent newMtlCmp = new MaterialComponent(materials[i], (IQJMaterial)mptf[mptf.Count - 1], mainC);
                        ((IQJMaterial)mptf[mptf.Count - 1]).AddComponent(newMtlCmp);
                    }
                }
                // The name is recorded even when it is not a known key; in that case the call only
                // clears the existing materials.
                activeMatchName = name;
            }
        }

        /// <summary>
        /// The argument is ignored: the default becomes the active name, or the first key when
        /// nothing is active.
        /// </summary>
        public void SetDefaultComponent(IQJObject c)
        {
            if (GetKeys().Count > 0)
                defaultMatchName = GetKeys()[0];

            if (!string.IsNullOrEmpty(activeMatchName))
                defaultMatchName = activeMatchName;
        }

        /// <summary>
        /// A null argument gives false; otherwise the case named by the argument is dropped if
        /// present, and the result is true either way. The active and default names are left
        /// unchanged.
        /// </summary>
        public bool RemoveComponent(IQJObject c)
        {
            if (c == null)
                return false;

            if (MaterialMatchDic.ContainsKey(c.DisplayName))
                MaterialMatchDic.Remove(c.DisplayName);

            return true;
        }

    }
}
