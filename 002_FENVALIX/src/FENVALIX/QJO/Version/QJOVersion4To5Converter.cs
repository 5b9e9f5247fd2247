/*
 * Builds a version-5 component tree from a deserialized version-4 object. ConvertQJObject_v4To5
 * walks the v4 component types one key at a time, creates a v5 list only for types that have
 * entries, and recurses into nested objects. Materials are rebuilt from their display names alone.
 * Material parts and groups then turn their v4 name lists into hashes by looking those names up
 * among the new materials, which is why materials must be converted before them. Slots, slot
 * groups and parts carry their hashes across directly.
 */
using NatureQJ = FENVALIX.QJO.Components;
using OldObjectBuilder = FENVALIX.ObjectBuilder;
using System.Collections.Generic;

namespace FENVALIX.QJO.Version
{
    public static class QJOVersion4To5Converter
    {
        public static NatureQJ.QJObject Convert(OldObjectBuilder.QJObject v4)
        {
            return ConvertQJObject_v4To5(v4);
        }

        private static NatureQJ.MaterialPart ConvertMaterialPart_v4To5(OldObjectBuilder.MaterialPart v4, List<NatureQJ.IQJObject> refMats)
        {
            // The v4 hash is copied unchanged, as it is for slots, groups and parts, so parent and
            // member hashes between those components still line up after conversion.
            NatureQJ.MaterialPart mp = new NatureQJ.MaterialPart();
            mp.Hash = v4.Hash;
            mp.DisplayName = v4.DisplayName;
            mp.LayerIndex = v4.LayerIndex;
            mp.ParentHash = v4.parentHash;

            // Both hashes start at -1. Only the default is filled in below, from the v4 default
            // name, so the active hash stays -1.
            mp.ActiveComponentHash = -1;
            mp.DefaultComponentHash = -1;

            if (refMats != null)
            {
                // The lookup matches on DisplayName and takes the first match. An unmatched
                // default name leaves the hash at -1.
                var def = refMats.Find(x => x.DisplayName == v4.defaultMatName);
                if (def != null)
                {
                    mp.DefaultComponentHash = def.Hash;
                }
            }

            // The "MaterialPart" entry holds the part's own hash, in the same way that a slot
            // lists itself under "Slot".
            mp.ComponentHashes = new Dictionary<string, List<int>>{
                {"MaterialPart", new List<int>{ v4.Hash } },
                {"Material", new List<int>()}
            };
            // A null refMats means the object had no materials, so the Material list stays empty.
            if (v4.matNames != null && v4.matNames.Count > 0 && refMats != null)
            {
                foreach (var matName in v4.matNames)
                {
                    // Every listed name is expected to exist in the converted materials; a missing
                    // name leaves refMat null and is skipped.
                    var refMat = refMats.Find(x => x.DisplayName == matName);
                    if (refMat != null) mp.ComponentHashes["Material"].Add(refMat.Hash);
                }
            }

            return mp;
        }

        private static NatureQJ.MaterialGroup ConvertMaterialGroup_v4To5(OldObjectBuilder.MaterialGroup v4, List<NatureQJ.IQJObject> refMats)
        {
            // Unlike a part, a group gets no ParentHash.
            NatureQJ.MaterialGroup mg = new NatureQJ.MaterialGroup();
            mg.Hash = v4.Hash;
            mg.DisplayName = v4.DisplayName;
            mg.LayerIndex = v4.LayerIndex;

            mg.ActiveComponentHash = -1;
            mg.DefaultComponentHash = -1;

            if (refMats != null)
            {
                var def = refMats.Find(x => x.DisplayName == v4.defaultMatName);
                if (def != null)
                {
                    mg.DefaultComponentHash = def.Hash;
                }
            }

            // Its "MaterialPart" list is a copy of the v4 mpHashes, so the v5 group does not share
            // the v4 list. mpHashes must not be null.
            mg.ComponentHashes = new Dictionary<string, List<int>>{
                {"MaterialPart", new List<int>(v4.mpHashes) },
                {"Material", new List<int>()}
            };
            if (v4.matNames != null && v4.matNames.Count > 0 && refMats != null)
            {
                foreach (var matName in v4.matNames)
                {
                    // Names are resolved to hashes the same way as for material parts. Unknown
                    // names are dropped, so the result can be shorter than matNames.
                    var refMat = refMats.Find(x => x.DisplayName == matName);
                    if (refMat != null) mg.ComponentHashes["Material"].Add(refMat.Hash);
                }
            }

            return mg;
        }

        private static NatureQJ.Slot ConvertSlot_v4To5(OldObjectBuilder.Slot v4)
        {
            NatureQJ.Slot slot = new NatureQJ.Slot();
            slot.Hash = v4.Hash;
            slot.DisplayName = v4.DisplayName;
            slot.LayerIndex = v4.LayerIndex;
            slot.ParentHash = v4.parentHash;
            slot.SlotId = v4.SlotID;

            // Slot and part hashes keep their v4 values, so these references carry over without
            // any name lookup.
            slot.ActiveComponentHash = v4.activeComponentHash;
            slot.DefaultComponentHash = v4.defaultComponentHash;
            // The slot lists itself under "Slot". partHashes must not be null, because the List
            // constructor copies from it.
            slot.ComponentHashes = new Dictionary<string, List<int>>{
                {"Part", new List<int>(v4.partHashes) },
                {"Slot", new List<int>{v4.Hash} }
            };
            return slot;
        }

        private static NatureQJ.SlotGroup ConvertSlotGroup_v4To5(OldObjectBuilder.SlotGroup v4)
        {
            NatureQJ.SlotGroup sg = new NatureQJ.SlotGroup();
            sg.Hash = v4.Hash;
            sg.DisplayName = v4.DisplayName;
            sg.LayerIndex = v4.LayerIndex;
            sg.ActiveComponentHash = v4.activeComponentHash;
            sg.DefaultComponentHash = v4.defaultComponentHash;
            // The group's "Slot" list copies the member slot hashes instead of holding the group's
            // own hash.
            sg.ComponentHashes = new Dictionary<string, List<int>>{
                {"Part", new List<int>(v4.partHashes) },
                {"Slot", new List<int>(v4.slotHashes) }
            };
            return sg;
        }

        private static NatureQJ.Part ConvertPart_v4To5(OldObjectBuilder.Part v4)
        {
            // Only the hash, name and layer carry over for parts.
            return new NatureQJ.Part()
            {
                Hash = v4.Hash,
                DisplayName = v4.DisplayName,
                LayerIndex = v4.LayerIndex
            };
        }

        private static NatureQJ.QJObject ConvertQJObject_v4To5(OldObjectBuilder.QJObject v4)
        {
            NatureQJ.QJObject qjo = new NatureQJ.QJObject();
            // Version is set to 5 so that the result reports the new format.
            qjo.Version = 5;
            qjo.Hash = v4.Hash;
            qjo.DisplayName = v4.DisplayName;
            qjo.LayerIndex = v4.LayerIndex;
            qjo.TemplateName = v4.TemplateName;
            qjo.Components = new Dictionary<string, List<NatureQJ.IQJObject>>();
            // Each key is added only when v4 has entries of that type, so later reads must check
            // ContainsKey. Items are cast with as: an item of another type becomes null, and the
            // converter then throws NullReferenceException when it dereferences it.
            var parts = v4.GetComponents("Part");
            if (parts != null && parts.Count > 0)
            {
                qjo.Components.Add("Part", new List<NatureQJ.IQJObject>());
                foreach (var part in parts)
                {
                    qjo.Components["Part"].Add(ConvertPart_v4To5(part as OldObjectBuilder.Part));
                }
            }
            var qjos = v4.GetComponents("QJObject");
            if (qjos != null && qjos.Count > 0)
            {
                qjo.Components.Add("QJObject", new List<NatureQJ.IQJObject>());
                foreach (var subQJO in qjos)
                {
                    // Nested objects go through this same method, so each level gets version 5 and
                    // its own set of keys.
                    qjo.Components["QJObject"].Add(ConvertQJObject_v4To5(subQJO as OldObjectBuilder.QJObject));
                }
            }
            var slots = v4.GetComponents("Slot");
            if (slots != null && slots.Count > 0)
            {
                qjo.Components.Add("Slot", new List<NatureQJ.IQJObject>());
                foreach (var slot in slots)
                {
                    qjo.Components["Slot"].Add(ConvertSlot_v4To5(slot as OldObjectBuilder.Slot));
                }
            }
            var slotGroups = v4.GetComponents("SlotGroup");
            if (slotGroups != null && slotGroups.Count > 0)
            {
                qjo.Components.Add("SlotGroup", new List<NatureQJ.IQJObject>());
                foreach (var slotGroup in slotGroups)
                {
                    qjo.Components["SlotGroup"].Add(ConvertSlotGroup_v4To5(slotGroup as OldObjectBuilder.SlotGroup));
                }
            }
            // Materials must be converted before material parts and groups, which resolve names
            // against this list.
            var materials = v4.GetComponents("Material");
            if (materials != null && materials.Count > 0)
            {
                qjo.Components.Add("Material", new List<NatureQJ.IQJObject>());
                foreach (var material in materials)
                {
                    // Only the display name is passed on and the v4 material's hash is not copied,
                    // which is why parts and groups map to the new hashes by name.
                    qjo.Components["Material"].Add(new NatureQJ.MaterialComponent(material.DisplayName));
                }
            }
            var materialParts = v4.GetComponents("MaterialPart");
            if (materialParts != null && materialParts.Count > 0)
            {
                qjo.Components.Add("MaterialPart", new List<NatureQJ.IQJObject>());
                foreach (var materialPart in materialParts)
                {
                    // With no materials present, null is passed, so each part gets an empty
                    // Material list and a default hash of -1.
                    if (qjo.Components.ContainsKey("Material"))
                    {
                        qjo.Components["MaterialPart"].Add(ConvertMaterialPart_v4To5(materialPart as OldObjectBuilder.MaterialPart, qjo.Components["Material"]));
                    }
                    else
                    {
                        qjo.Components["MaterialPart"].Add(ConvertMaterialPart_v4To5(materialPart as OldObjectBuilder.MaterialPart, null));
                    }
                }
            }
            var materialGroups = v4.GetComponents("MaterialGroup");
            if (materialGroups != null && materialGroups.Count > 0)
            {
                qjo.Components.Add("MaterialGroup", new List<NatureQJ.IQJObject>());
                foreach (var materialGroup in materialGroups)
                {
                    if (qjo.Components.ContainsKey("Material"))
                    {
                        qjo.Components["MaterialGroup"].Add(ConvertMaterialGroup_v4To5(materialGroup as OldObjectBuilder.MaterialGroup, qjo.Components["Material"]));
                    }
                    else
                    {
                        qjo.Components["MaterialGroup"].Add(ConvertMaterialGroup_v4To5(materialGroup as OldObjectBuilder.MaterialGroup, null));
                    }
                }
            }
            return qjo;
        }
    }
}
