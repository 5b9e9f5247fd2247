/*
 * Groups several Slots that share one SlotID and keeps their hashes in slotHashes. A group is
 * built around a first Slot, joins the main context's components, and deletes itself once its last
 * slot is removed. Deleting releases each member slot, clears attached parts and removes the group
 * from the main context.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.ObjectBuilder
{
    public class SlotGroup : IQJSlot
    {
        /// <summary>
        /// Holds hashes of member Slots, not references; resolving them goes through the main
        /// context.
        /// </summary>
        [JsonRequired]
        public List<int> slotHashes = new List<int>();

        public SlotGroup() { }

        /// <summary>
        /// Hash and main context are set before the first Slot joins, because Slot.SetGroup reads
        /// the group's Hash and calls this group's AddComponent. SlotID is copied first so that the
        /// SlotID check in Slot.SetGroup passes. A first component that is not a Slot throws
        /// InvalidOperationException.
        /// </summary>
        public SlotGroup(string grpName, int layer, IQJObject first, IQJMainObject context)
        {
            LayerIndex = layer;
            DisplayName = grpName;
            Hash = GetHashCode();
            SetMainContext(context);
            Slot s = first as Slot;
            if (s == null)
            {
                throw new InvalidOperationException();
            }
            SlotID = s.SlotID;
            s.SetGroup(this);
            context.AddComponent(this, null);
        }
        
        #region Override interface impelementations
        override public string ComponentType { get { return QJComponentType.SLOT_GROUP; } set { return; } }
        /// <summary>
        /// When the base addition declines, c is treated as a slot. A hash already in partHashes or
        /// slotHashes, or a different SlotID, returns false, and any other component type throws.
        /// partHashes is checked before the type, so a known part returns false instead of
        /// throwing.
        /// </summary>
        override public bool AddComponent(IQJObject c)
        {
            if (!base.AddComponent(c))
            {
                // Invalid addition of Part c
                if (this.partHashes.Contains(c.Hash))
                {
                    return false;
                }
                if (c.ComponentType != QJComponentType.SLOT)
                {
                    throw new InvalidOperationException();
                }
                if (this.slotHashes.Contains(c.Hash))
                {
                    return false;
                }
                // SlotID does not match
                if ((c as IQJSlot).SlotID != this.SlotID)
                {
                    return false;
                }
                slotHashes.Add(c.Hash);
            }
            return true;
        }
        override public bool RemoveComponent(IQJObject c)
        {
            if (!base.RemoveComponent(c))
            {
                if (c.ComponentType != QJComponentType.SLOT)
                {
                    throw new InvalidOperationException();
                }
                // Removing the last slot deletes the whole group: a group with one slot hash left
                // drops to a count of 0 and calls DeleteGroup.
                if (slotHashes.Remove(c.Hash))
                {
                    if (slotHashes.Count < 1)
                    {
                        DeleteGroup();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        override public bool DeleteGroup()
        {
            // Iterates a copy because each SetGroup(null) below calls back into RemoveComponent,
            // which shrinks slotHashes during the loop.
            List<int> components = new List<int>(this.slotHashes);
            foreach (int hash in components)
            {
                IQJObject s = mainC.GetComponentByHash(QJComponentType.SLOT, hash);
                if (s is IQJGroupable)
                {
                    (s as IQJGroupable).SetGroup(null);
                }
            }
            RemoveAllExistingParts(mainC);
            mainC.RemoveComponent(this);
            mainC.DeleteSlotGroup(this);
            return true;
        }
        #endregion
    }
}
