/*
 * Builds an optional part from a Transform placed under a slot-like group. It names itself after
 * the transform, joins that group, registers with the context, and then turns the transform's
 * direct children into sub-components: names starting with "S" become Slots, and names starting
 * with "MH_" or "M_" become MaterialParts. Child hashes are kept per key in subComponentHashes and
 * are looked up in mainC when queried. A part cannot move to another group: SetGroup(null) tears
 * down its sub-slots and material parts and then leaves and unregisters, while any other group
 * throws.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.ObjectBuilder
{
    /// <summary>
    /// A part is something optional, can be added to many Parts.
    /// For example, in selecting color, three parts can be add: hair, face and body of a doll.
    /// </summary>
    public class Part : BaseQJOComponent, IQJPart
    {
        public string TemplateName { get; set; }

        [JsonRequired]
        public int grpHash = -1;

        [JsonRequired]
        protected Dictionary<string, List<int>> subComponentHashes = new Dictionary<string, List<int>>();

        public Part()
        {

        }

        public Part(Transform t, IQJGroup grp, IQJMainObject context)
        {
            // A null group throws, because the layer index and group hash are taken from it.
            if (grp == null)
                throw new System.InvalidOperationException();

            List<IQJObject> objs = grp.GetSubComponents("Part");
            // If the group already has a part with this transform's name, the constructor returns
            // early, leaving this instance with no context, name or hash and not registered
            // anywhere.
            if (objs != null && objs.FindIndex(x => x.DisplayName == t.name) != -1)
            {
                return;
            }

            SetMainContext(context);
            this.DisplayName = this.TemplateName = t.name;
            this.Hash = GetHashCode();
            this.LayerIndex = grp.LayerIndex + 1;

            // grpHash is set before grp.AddComponent, so the part already reports its group when
            // the slot records it.
            this.grpHash = grp.Hash; // set this part's group as slot grp
            grp.AddComponent(this);

            context.AddComponent(this, t);

            string key = null;
            IQJObject obj = null;

            // Enumerating a Transform visits only its direct children. The "S" test comes first,
            // so a child named "S_hat" becomes a Slot, and children matching neither prefix are
            // ignored.
            foreach (Transform tt in t)
            {
                key = null;
                obj = null;

                if (tt.name.StartsWith("S")) // slot
                {
                    key = "Slot";
                    obj = new Slot(this, tt, context);
                }
                else if (tt.name.StartsWith("MH_") || tt.name.StartsWith("M_"))
                {
                    key = "MaterialPart";
                    obj = new MaterialPart(this, tt, context);
                }
                if (key != null && obj != null)
                {
                    // Hashes are grouped by key, the first hash for a key creates that key's list,
                    // and duplicate hashes are skipped.
                    if (!subComponentHashes.ContainsKey(key))
                        subComponentHashes.Add(key, new List<int>(new int[] { obj.Hash }));
                    else
                    {
                        if (!subComponentHashes[key].Contains(obj.Hash))
                            subComponentHashes[key].Add(obj.Hash);
                    }
                    context.AddComponent(obj, tt);
                }
            }
            // The group is notified only after every child has been created and registered.
            context.AddPartToGroup(this, grp);
        }

        public override string ComponentType
        {
            get { return "Part"; }
            set { }
        }
        public bool IsGrouped()
        {
            return !(this.grpHash == -1);
        }

        public int GetGroupHash()
        {
            return grpHash;
        }

        private void DeleteSubComponentGroupsByKey(string componentKey, IQJMainObject context)
        {
            if (this.subComponentHashes.ContainsKey(componentKey))
            {
                foreach (int hash in this.subComponentHashes[componentKey])
                {
                    IQJObject obj = this.mainC.GetComponentByHash(componentKey, hash);
                    if (obj != null)
                    {
                        IQJGroupable objAsGroupable = obj as IQJGroupable;
                        // A child is first detached if it is grouped, and deleted as a group if it
                        // is one. A MaterialPart can be both, so it passes through both steps.
                        if (objAsGroupable != null && objAsGroupable.IsGrouped())
                        {
                            objAsGroupable.SetGroup(null);
                        }
                        IQJGroup objAsGroup = obj as IQJGroup;
                        if (objAsGroup != null)
                        {
                            objAsGroup.DeleteGroup();
                        }
                    }
                }
            }
        }

        public bool SetGroup(IQJGroup grp)
        {
            // Children are removed first, then the part leaves its own group (looked up as
            // "SlotGroup" and then "Slot"), is unregistered, and finally has its hash cleared and
            // the context notified.
            if (grp == null)
            {
                // delete all sub slots and material parts
                DeleteSubComponentGroupsByKey("Slot", this.mainC);
                DeleteSubComponentGroupsByKey("MaterialPart", this.mainC);

                IQJObject o = mainC.GetComponentByHash("SlotGroup", this.grpHash);
                if (o == null) o = mainC.GetComponentByHash("Slot", grpHash);
                if (o == null) // should never happen
                {
                    throw new System.InvalidOperationException("Group of the Part not found.");
                }
                IQJGroup exts = o as IQJGroup;

                exts.RemoveComponent(this);
                this.mainC.RemoveComponent(this);

                this.grpHash = -1;
                this.mainC.RemovePartFromGroup(this, exts);
            }
            else if (this.grpHash != grp.Hash) // unable to change existing group of a part
            {
                throw new System.InvalidOperationException("Unable to change group of a Part.");
            }
            return true;
        }

        public IQJGroup GetGroup()
        {
            // An ungrouped part returns null here, unlike MaterialPart, which returns itself.
            if (this.grpHash == -1)
                return null;
            IQJObject o = mainC.GetComponentByHash("SlotGroup", this.grpHash);
            if (o == null) o = mainC.GetComponentByHash("Slot", grpHash);
            if (o != null)
                return o as IQJGroup;

            return null;
        }

        public List<IQJObject> GetSubComponents(string componentKey)
        {
            return GetSubComponents(componentKey, null);
        }

        public List<IQJObject> GetSubComponents(string componentKey, Predicate<IQJObject> condition)
        {
            List<IQJObject> res = new List<IQJObject>();
            // An unknown key gives an empty list. Hashes that no longer resolve in mainC are
            // skipped, and results keep the stored hash order.
            if (this.subComponentHashes.ContainsKey(componentKey))
            {
                List<int> hashes = this.subComponentHashes[componentKey];
                if (hashes != null)
                {
                    foreach (int hash in hashes)
                    {
                        IQJObject o = mainC.GetComponentByHash(componentKey, hash);
                        if (o != null)
                        {
                            if (condition != null)
                            {
                                if (condition(o))
                                    res.Add(o);
                            }
                            else
                                res.Add(o);
                        }
                    }
                }
            }
            return res;
        }

        public List<IQJObject> GetSubComponents(string[] componentKeys)
        {
            List<IQJObject> res = new List<IQJObject>();
            // Results are joined in the order the keys appear in the array, and an unknown key
            // adds nothing.
            foreach (string key in componentKeys)
            {
                res.AddRange(GetSubComponents(key));
            }
            return res;
        }
    }
}
