/*
 * Writes renovation state onto the house scene: it shows or hides a slot's prefab and sets or
 * resets a floor, ceiling or wall material from an op's result. RenoManager.Unapply uses both to
 * undo a run. It turns slot prefabs back on and passes ops with a null result to restore the
 * default materials. GetBounds grows a bounds over the mesh renderers under a transform.
 */
using FENVALIX.House;
using FENVALIX.QJO.Components;
using System;
using System.Linq;
using UnityEngine;
using FENVALIX.Renovation.Models;

namespace FENVALIX.Renovation.Utility
{
    public static class RenoSceneHelper
    {

        #region Slot
        public static void ToggleSlotPrefabOnOff(bool active, House.House house, Guid slotGuid)
        {
            // Any exception, such as a null controller, is logged and not rethrown, so callers
            // carry on.
            try
            {
                var slotController = house.GetController<ASlotController>(slotGuid);
                var slotView = slotController.GetView<ASlotView>();
                if (slotView != null && slotView.slotPrefab != null)
                {
                    slotView.slotPrefab.SetActive(active);
                }
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }
        #endregion

        #region Surface
        public static void ApplyMaterialToSurface(House.House house, RenoOpStatus status)
        {
            // Only the first parent id picks the target. A result that is not a Material is
            // treated as null.
            var hseController = house.GetController<IController>(status.renoObj.parentIds[0]); // The first element should be the de facto domain target

            // Retrieve texture from asset bundle
            Material qjoMaterial = status.result as Material;

            // A controller that is not a Floor, Ceiling or Wall is left unchanged.
            if (hseController is Floor)
            {
                var floorMdl = hseController.GetModel<FloorModel>();
                if (qjoMaterial != null)
                {
                    floorMdl.currentMaterial = qjoMaterial;
                }
                else
                {
                    floorMdl.ResetMaterial();
                }
            }
            else if (hseController is Ceiling)
            {
                var ceilMdl = hseController.GetModel<CeilingModel>();
                if (qjoMaterial != null)
                {
                    ceilMdl.currentMaterial = qjoMaterial;
                }
                else
                {
                    ceilMdl.ResetMaterial();
                }
            }
            else if (hseController is Wall)
            {
                var wallMdl = hseController.GetModel<WallModel>();
                // Walls have no reset, so a null result puts HouseConstant.DEFAULT_MATERIAL on the
                // chosen side.
                qjoMaterial = qjoMaterial == null ? HouseConstant.DEFAULT_MATERIAL : qjoMaterial;
                // Any direction other than "front", ignoring case, writes the back side.
                if ((status.renoObj as WallRenoObject).direction.ToLower() == "front")
                {
                    wallMdl.frontMaterial = qjoMaterial;
                }
                else
                {
                    wallMdl.backMaterial = qjoMaterial;
                }
            }
        }
        #endregion
        /// <summary>
        /// Recurses through every child and adds each MeshRenderer's world bounds into bounds. The
        /// caller must seed it, since a default Bounds sits at the origin and would pull the origin
        /// in.
        /// </summary>
        public static void GetBounds(ref Bounds bounds, Transform transform)
        {
            MeshRenderer renderer = transform.GetComponent<MeshRenderer>();
            if(renderer != null)
            {
                bounds.Encapsulate(renderer.bounds);
            }

            for (int i = 0; i < transform.childCount; i++)
            {
                GetBounds(ref bounds, transform.GetChild(i));
            }
        }
    }
}
