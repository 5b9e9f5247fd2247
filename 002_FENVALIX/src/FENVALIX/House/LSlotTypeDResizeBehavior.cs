/*
 * Type D variant of the L-slot resize. It replaces the three per-piece rules so that the thickness
 * axis scales from two fixed distances instead of from the prefab's original size, and the long
 * axis is shortened by the child's own local offset.
 */
using UnityEngine;

namespace FENVALIX.House
{

    public class LSlotTypeDResizeBehavior : LSlotResizeBehavior
    {
        /// <summary>
        /// Unless the code has F, the thickness-axis scale is (0.46 - thickness * 0.5) / 0.34.
        /// Thickness 0.24 gives 0.34 / 0.34 = 1, and thickness 0.12 gives about 1.18.
        /// </summary>
        const float piaoChuangOuterDistance = 0.34f;
        const float piaoChuangCenterDistance = 0.46f;
        public LSlotTypeDResizeBehavior()
        {
        }

        #region IMPLMENT IResizeBehavoir

        protected override void SetLength(LSlotModel slotModel, Transform child, Vector3 originSize, string resizeCode)
        {
            float zScale = 1;
            if(!resizeCode.Contains("F"))
            {
                float newDistance = piaoChuangCenterDistance - slotModel.thickness.y * 0.5f;
                zScale = newDistance/piaoChuangOuterDistance;
            }
            // The child's current x position is subtracted so that the piece ends at size.x. For
            // example, size.x 2, localPosition.x 0.2 and originSize.x 1.8 give an x scale of 1.
            float newXDistance = child.localPosition.x;
            child.localScale = new Vector3((slotModel.size.x - newXDistance) / originSize.x, slotModel.size.y / originSize.y, zScale);
        }

        protected override void SetWidth(LSlotModel slotModel, Transform child, Vector3 originSize, string resizeCode)
        {
            float xScale = 1;
            if(!resizeCode.Contains("F"))
            {
                float newDistance = piaoChuangCenterDistance - slotModel.thickness.x * 0.5f;
                xScale = newDistance/piaoChuangOuterDistance;
            }
            // Mirrors SetLength on the other arm, with the child's z offset subtracted from
            // size.z.
            float newZDistance = child.localPosition.z;
            child.localScale = new Vector3(xScale, slotModel.size.y / originSize.y, (slotModel.size.z - newZDistance) / originSize.z);
        }

        protected override void SetJointSize(LSlotModel slotModel, Transform child, Vector3 originSize, string resizeCode)
        {
            float xScale = 1;
            float zScale = 1;
            if(!resizeCode.Contains("F"))
            {
                float newDistance = piaoChuangCenterDistance - slotModel.thickness.x * 0.5f;
                xScale = newDistance/piaoChuangOuterDistance;
                newDistance = piaoChuangCenterDistance - slotModel.thickness.y * 0.5f;
                zScale = newDistance/piaoChuangOuterDistance;
            }
            child.localScale = new Vector3(xScale, slotModel.size.y / originSize.y,zScale);
        }
        #endregion
    }
}
