using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FENVALIX.QJO.Components;
using QJComponentType = FENVALIX.ObjectBuilder.QJComponentType;
using QJObjectStartsChar = FENVALIX.ObjectBuilder.QJObjectStartsChar;

namespace FENVALIX.QJO.View
{
    // Static class to parse QJObjects to different types of scenes
    public static class QJOSceneUtil 
    {
        #region Methods
        public static void AddTagToChildrenRecursive(Transform transform, List<IQJObject> qjoSlotsAndMatParts)
        {
            // Overall function that recursively searches down through all children of transform, finding relevant partners to add scene tags to
            int currentHash = -1;
            try
            {
                // A transform without a tag throws on the null access, which ends the recursion
                // for that branch.
                currentHash = transform.GetComponent<QJOSceneTag>().hash;
            }
            catch
            {
                return;
            }

            foreach (Transform child in transform)
            {
                // A child with this prefix is skipped; scanning continues with its siblings.
                if (child.name.StartsWith(QJObjectStartsChar.NormalMat))
                {
                    // Not an object that should be tracking, skip this child
                    continue;
                }
                // A child matches on both name and parent hash, so identical names under different
                // parents stay distinct.
                IQJObject childComponent = qjoSlotsAndMatParts.Find(x => x.DisplayName == child.name && (x as IQJChildComponent).ParentHash == currentHash);
                if (childComponent != null)
                {
                    // Found child component!
                    QJOSceneTag tag = child.gameObject.AddComponent<QJOSceneTag>();
                    tag.Init(childComponent);
                    // Check for next child within the found child component
                    AddTagToChildrenRecursive(child, qjoSlotsAndMatParts);
                }
            }
        }

        public static List<Transform> GetTransformsFromHash(int hash, string componentType, Transform specificParent = null)
        {
            switch (componentType)
            {
                case QJComponentType.QJ_OBJECT:
                case QJComponentType.PART:
                case QJComponentType.SLOT:
                case QJComponentType.MATERIAL_PART:
                    // Find QJOSceneTag components, filtered by qjo hash id
                    QJOSceneTag[] activeSceneTags = null;
                    if (specificParent != null)
                    {
                        activeSceneTags = specificParent.GetComponentsInChildren<QJOSceneTag>();
                    }
                    else
                    {
                        // Without a parent, every tag in the loaded scenes is searched.
                        activeSceneTags = GameObject.FindObjectsOfType<QJOSceneTag>();
                    }

                    List<Transform> returnTransforms = new List<Transform>();
                    foreach (QJOSceneTag sceneTag in activeSceneTags)
                    {
                        if (sceneTag.hash == hash)
                        {
                            returnTransforms.Add(sceneTag.transform);
                        }
                    }
                    return returnTransforms;
                // Groups have no scene transform, so they give an empty list.
                case QJComponentType.SLOT_GROUP:
                case QJComponentType.MATERIAL_GROUP:
                default:
                    break;
            }
            return new List<Transform>();
        }


        // Get QJOSceneTag with specific hash, from component reference
        public static List<Transform> GetTransformsFromComponent(IQJObject component, Transform specificParent = null)
        {
            return GetTransformsFromHash(component.Hash, component.ComponentType, specificParent);
        }

        #region Slot group methods
        /// <summary>
        /// Finds and attaches all slot transforms into slot group
        /// </summary>
        /// <param name="partTransform">Slot part to be inserted into slot group</param>
        /// <param name="group">Slot group containing specific slots to be replaced</param>
        public static void AttachPartTransformToSlotGroup(Transform partTransform, SlotGroup group, Transform specificParent = null)
        {
            // Attempt to find target slot
            List<int> slotHashes = group.ComponentHashes[QJComponentType.SLOT];
            // Every scene instance of every slot in the group receives the part.
            int placedCount = 0;
            foreach (int slotHash in slotHashes)
            {
                // Find all active transforms that match slot
                List<Transform> targetSlotTransforms = GetTransformsFromHash(slotHash, QJComponentType.SLOT, specificParent);
                for (int i = 0; i < targetSlotTransforms.Count; i++)
                {
                    Transform targetSlot = targetSlotTransforms[i];
                    // Attach and position new part in-place (or behavior defined?)
                    Transform attachPartTransform = partTransform;
                    // The first target reuses the given transform, and every later target gets a
                    // clone. With three targets, one original and two copies are placed.
                    if (placedCount++ > 0)
                    {
                        // Instantiate new part if more than 1 target slot
                        attachPartTransform = GameObject.Instantiate<Transform>(partTransform);
                    }
                    attachPartTransform.SetParent(targetSlot);
                    
                    // Postions
                    if (targetSlot.name.EndsWith("_R"))
                    {
                        attachPartTransform.localScale = new Vector3(-1f, 1f, 1f);
                    }
                    else
                    {
                        attachPartTransform.localScale = Vector3.one;
                    }
                    // Reset to zeroes
                    attachPartTransform.localPosition = Vector3.zero;
                    attachPartTransform.localEulerAngles = Vector3.zero;

                    // Disable renderer by default
                    Renderer r = targetSlot.GetComponent<Renderer>();
                    if (r != null)
                    {
                        r.enabled = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Finds transforms of QJOSceneTag that corresponds to material hash codes via supplied group
        /// </summary>
        /// <param name="material">Material to equip in Material group</param>
        /// <param name="group">Material group referencing target materials in scene</param>
        public static void ApplyMaterialToMatGroup(Material material, MaterialGroup group, Transform specificParent = null)
        {
            if (material != null)
            {
                // Scan hashcodes of all group parts
                List<int> materialPartHashes = group.ComponentHashes[QJComponentType.MATERIAL_PART];
                foreach (int materialPartHash in materialPartHashes)
                {
                    List<Transform> targetMatPartTransforms = GetTransformsFromHash(materialPartHash, QJComponentType.MATERIAL_PART, specificParent);
                    for (int i = 0; i < targetMatPartTransforms.Count; i++)
                    {
                        // Get all renderer components within transform for material swap
                        Renderer[] rends = targetMatPartTransforms[i].GetComponentsInChildren<Renderer>();
                        foreach (Renderer r in rends)
                        {
                            if (r != null)
                            {
                                // Setting sharedMaterial changes the material asset used by the
                                // renderer, so the change is not limited to this one instance.
                                r.sharedMaterial = material;
                            }
                        }
                    }
                }
            }
            else
            {
                Debug.LogWarning("Alert::Missing material!");
            }
        }

        public static string GetSlotIDFromTransform(Transform transform)
        {
            // For example, a name of the form "S_<id>_R" gives "<id>"; a name with no underscore
            // gives null.
            string[] splits = transform.name.Split('_');
            if (splits.Length > 1)
            {
                return splits[1];
            }
            return null;
        }
        #endregion
    }
}
