/*
 * Wraps one child Transform of a Part as a material target: it records the renderer's material
 * name, sits one layer below its parent part, and registers itself with the context. Group
 * membership is stored only as grpHash. SetGroup(grp) first detaches the part from any earlier
 * group, clearing its materials, then joins the new group and tells mainC; SetGroup(null) only
 * detaches. An ungrouped part returns itself from GetGroup, so it acts as its own single-member
 * group.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.ObjectBuilder
{
    /// <summary>
    /// STL Node for MH_ and M_ category
    /// </summary>
    public class MaterialPart : IQJMaterial, IQJGroupable, IQJChildComponent
    {
        /// <summary>
        /// The group this material part is belonged to
        /// </summary>
        [JsonRequired]
        public int grpHash = -1;

        /// <summary>
        /// Parent
        /// </summary>
        [JsonRequired]
        public int parentHash = -1;

        public MaterialPart()
        {

        }

        public MaterialPart(IQJPart p, Transform t, IQJMainObject context)
        {
            // basic assertions:
            // this object is M_ or MH_
            // there is no material case list
            // the group is empty with no selection

            if (t.GetComponent<MeshRenderer>() != null)
                this.defaultMatName = t.GetComponent<MeshRenderer>().sharedMaterial.name;

            this.LayerIndex = p.LayerIndex + 1;
            this.DisplayName = t.name;
            this.parentHash = p.Hash;
            this.Hash = GetHashCode();
            SetMainContext(context);

            // Registration comes last, after the hash, names and parent link are set.
            context.AddComponent(this);
        }

        public override string ComponentType
        {
            get { return "MaterialPart"; }
            set { }
        }

        /// <summary>
        /// Returns the default material name
        /// </summary>
        public string GetDefaultMat()
        {
            return this.defaultMatName;
        }

        public bool IsGrouped()
        {
            return !(this.grpHash == -1);
        }

        public int GetGroupHash()
        {
            return this.grpHash;
        }

        private void RemoveSelfFromExistingGroup(IQJMainObject context)
        {
            // Nothing happens when the part is ungrouped or when its group hash no longer
            // resolves, and in that second case grpHash stays as it is.
            IQJGroup exts = IsGrouped() ? GetGroup() : null;
            if (exts != null)
            {
                // For a MaterialGroup this removal can delete the group itself when this part was
                // its last member.
                exts.RemoveComponent(this);

                // clean up material objects
                RemoveAllExistingMaterials(context);
                // Both material names are cleared, so a part that leaves a group loses its
                // material choice along with its material objects.
                this.activeMatName = string.Empty;
                this.defaultMatName = string.Empty;

                this.grpHash = -1;

                context.RemoveMaterialPartFromGroup(this, exts);
            }
        }

        public bool SetGroup(IQJGroup grp)
        {
            if (grp == null)
            {
                RemoveSelfFromExistingGroup(this.mainC);
                return true;
            }

            // Joining the group the part is already in returns false and changes nothing.
            if (this.grpHash == grp.Hash)
                return false;

            RemoveSelfFromExistingGroup(this.mainC);

            // The order is: detach from the old group, store the new hash, let the group record
            // this part, then notify mainC.
            this.grpHash = grp.Hash;
            grp.AddComponent(this);

            this.mainC.AddMaterialPartToGroup(this, grp);

            return true;
        }

        /// <summary>
        /// Get the group
        /// </summary>
        public IQJGroup GetGroup()
        {
            try
            {
                // An ungrouped part counts as its own group.
                if (this.grpHash == -1)
                    return this;

                // A null mainC is only logged here; the lookup on the next line then throws, and
                // the catch turns that into null.
                if (this.mainC == null)
                    Debug.LogError("MaterialPart::GetGroup::mainC is null.");
                IQJObject exts = this.mainC.GetComponentByHash("MaterialGroup", this.grpHash);

                if (exts == null)
                    return null;

                return exts as IQJGroup;
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        public override bool DeleteGroup()
        {
            // This removes the part's materials and unregisters the part, but leaves grpHash
            // unchanged.
            RemoveAllExistingMaterials(this.mainC);
            this.mainC.RemoveComponent(this);
            return true;
        }

        public int GetParentHash()
        {
            return parentHash;
        }

        public IQJObject GetParentComponent()
        {
            // The parent may be the main object itself; otherwise it is looked up under "Part" and
            // then under "QJObject".
            if (this.mainC.Hash == this.parentHash)
                return this.mainC;

            IQJObject pt = this.mainC.GetComponentByHash("Part", this.parentHash);
            if (pt == null)
                pt = this.mainC.GetComponentByHash("QJObject", this.parentHash);

            return pt;
        }

        public void UpdateParentHash(int newHash)
        {
            // Only the stored hash changes; nothing is re-registered in mainC.
            this.parentHash = newHash;
        }
    }
}
