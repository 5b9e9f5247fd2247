/*
 * Keeps a slot's member parts as a list of hashes and looks each one up in the main context object
 * (mainC) when it is needed, trying the "Part" key first and then "QJObject". AddComponent and
 * RemoveComponent keep partHashes, the active hash and the default hash consistent with each
 * other, then pass the same change on to mainC. The active and default getters fall back on each
 * other when one of them is -1, and they store that fallback in the field. Every hash field here
 * uses -1 to mean "none", and GetSubComponents finds members by asking mainC for objects whose
 * group hash equals this slot's Hash.
 */
using System;
using System.Collections.Generic;

namespace FENVALIX.ObjectBuilder
{
    public abstract partial class IQJSlot : BaseQJOComponent, IQJGroup
    {
        /// <summary>
        /// A slot ID
        /// </summary>
        public string SlotID { get; set; }

        /// <summary>
        /// Delete the selected Slot
        /// </summary>
        public abstract bool DeleteGroup();
        /// <summary>
        /// The part to be displayed by preference in this slot
        /// </summary>
        [Newtonsoft.Json.JsonRequired]
        public int defaultComponentHash = -1;

        /// <summary>
        /// Parts contained in this slot
        /// </summary>
        [Newtonsoft.Json.JsonRequired]
        public List<int> partHashes = new List<int>();

        /// <summary>
        /// The part currently selected
        /// </summary>
        public int activeComponentHash = -1;
        /// <summary>
        /// Get a part by its hash
        /// </summary>
        private IQJObject GetPartByHash(int hash, IQJMainObject context)
        {
            // With hash -1 the lookup resolves to the first listed part, or to null when the slot
            // is empty, so a slot with parts always yields something for "no selection".
            IQJObject o = null;

            if (hash == -1)
            {
                if (partHashes.Count > 0)
                {
                    // A member may be registered under either key, so the "Part" lookup is retried
                    // as "QJObject" before giving up.
                    o = context.GetComponentByHash("Part", partHashes[0]);
                    if (o == null)
                        o = context.GetComponentByHash("QJObject", partHashes[0]);

                    return o;
                }
                else
                    return null;
            }

            o = context.GetComponentByHash("Part", hash);
            if (o == null)
                o = context.GetComponentByHash("QJObject", hash);

            return o;
        }

        protected virtual void RemoveAllExistingParts(IQJMainObject context)
        {
            // The loop runs over a copy because detaching a Part with SetGroup(null) calls back
            // into this slot's RemoveComponent, which edits partHashes while the loop runs.
            List<int> partHashesCopy = new List<int>(partHashes);
            foreach (int hash in partHashesCopy)
            {
                IQJObject obj = context.GetComponentByHash("Part", hash);
                if (obj == null)
                    obj = context.GetComponentByHash("QJObject", hash);

                // Hashes that resolve to nothing, or to an object that is not IQJGroupable, are
                // skipped here and are only dropped by the list reset that follows.
                if (obj != null && obj is IQJGroupable)
                    ((IQJGroupable)obj).SetGroup(null);
            }

            this.partHashes = new List<int>();
        }

        /// <summary>
        /// Appended new part and sets part as default part, if no default part is registered
        /// </summary>
        public virtual bool AddComponent(IQJObject c)
        {
            // Only IQJPart objects are accepted; anything else returns false and changes nothing.
            if (c is IQJPart)
            {
                // A hash already in the slot is rejected, so the same part is never listed twice.
                if (partHashes.Contains(c.Hash))
                    return false;

                this.partHashes.Add(c.Hash);
                // Each new part becomes the active one, but it becomes the default only when there
                // is none yet; adding A and then B to an empty slot leaves default A and active B.
                this.activeComponentHash = c.Hash;

                if (defaultComponentHash == -1)
                    this.defaultComponentHash = c.Hash;

                // add the component to the main context at end of function

                this.mainC.AddComponent(c);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the part, and updates the default part of the slot if the part removed is the default part
        /// </summary>
        public virtual bool RemoveComponent(IQJObject c)
        {
            if (c is IQJPart)
            {
                // List.Remove returns false for an absent hash, but the method still returns true
                // and still forwards the removal to mainC.
                this.partHashes.Remove(c.Hash);

                // Resetting the active hash to -1 lets GetActiveComponent fall back on the default
                // later.
                if (c.Hash == this.activeComponentHash)
                    this.activeComponentHash = -1;

                // A removed default passes to whatever is now first in the list; with parts
                // [A,B,C] and default B, removing B leaves [A,C] with default A, and removing the
                // last part leaves -1.
                if (c.Hash == this.defaultComponentHash)
                {
                    if (partHashes.Count > 0)
                        this.defaultComponentHash = partHashes[0];
                    else
                        this.defaultComponentHash = -1;
                }

                this.mainC.RemoveComponent(c);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Get the defult part
        /// </summary>
        public IQJObject GetDefaultComponent()
        {
            // With no default, the active hash is adopted as the default; if that is also -1, the
            // default stays -1 and the call still returns the first listed part.
            if (defaultComponentHash == -1)
            {
                defaultComponentHash = this.activeComponentHash;
                return GetPartByHash(activeComponentHash, this.mainC);
            }
            return GetPartByHash(defaultComponentHash, this.mainC);
        }

        public IQJObject GetActiveComponent()
        {
            // This mirrors GetDefaultComponent: an unset active hash takes the default's value,
            // and if both are -1 the first listed part is returned.
            if (this.activeComponentHash == -1)
            {
                this.activeComponentHash = defaultComponentHash;
                return GetPartByHash(defaultComponentHash, this.mainC);
            }
            return GetPartByHash(activeComponentHash, this.mainC);
        }

        public IQJObject GetComponentByIndex(int index)
        {
            // An index out of range, including a negative one, makes the list indexer throw, and
            // that is turned into a null result.
            try
            {
                int hash = partHashes[index];
                return GetPartByHash(hash, this.mainC);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public int GetIndexOfComponent(IQJObject c)
        {
            // This is a linear search that returns -1 for a null argument or for a part that is
            // not in the slot.
            if (c != null && this.partHashes != null)
            {
                for (int i = 0; i < this.partHashes.Count; i++)
                {
                    if (c.Hash == this.partHashes[i])
                        return i;
                }
            }
            return -1;
        }

        public void SetActiveComponent(IQJObject c)
        {
            // Null clears the selection, but a part that is not in this slot is silently ignored
            // and leaves the active hash unchanged.
            if (c == null)
                this.activeComponentHash = -1;
            else
            {
                if (this.partHashes.Contains(c.Hash))
                    this.activeComponentHash = c.Hash;
            }
        }

        public void SetDefaultComponent(IQJObject c)
        {
            // These are the same rules as SetActiveComponent, applied to the default hash.
            if (c == null)
                this.defaultComponentHash = -1;
            else
            {
                if (this.partHashes.Contains(c.Hash))
                    this.defaultComponentHash = c.Hash;
            }
        }

        public List<IQJObject> GetSubComponents(string componentKey)
        {
            // Only the keys "Slot", "Part" and "QJObject" are searched; any other key gives null,
            // not an empty list.
            switch (componentKey)
            {
                case "Slot":
                case "Part":
                case "QJObject":
                    return this.mainC.GetComponents(componentKey,
                        x => ((IQJGroupable)x).GetGroupHash() == Hash);
                default:
                    return null;
            }
        }

        public List<IQJObject> GetSubComponents(string componentKey, Predicate<IQJObject> condition)
        {
            // A null condition delegates to the unfiltered overload, which keeps its null result
            // for unknown keys.
            if (condition == null)
            {
                return GetSubComponents(componentKey);
            }
            else
            { 
                List<IQJObject> res = new List<IQJObject>();
                // With a condition, an unknown key gives an empty list because the null from the
                // unfiltered call is skipped.
                List<IQJObject> objs = GetSubComponents(componentKey);
                if (objs != null)
                {
                    foreach (IQJObject obj in objs)
                    {
                        if (condition(obj))
                            res.Add(obj);
                    }
                }
                return res;
            }
        }
    }
}
