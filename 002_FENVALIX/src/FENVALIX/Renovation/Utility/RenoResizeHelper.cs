using FENVALIX.House;
using UnityEngine;

namespace FENVALIX.Renovation.Utility
{
    public static class RenoResizeHelper
    {

        #region Public
        /**
         * Method to resize slot prefab based on slot model
         * NOTE: If new size stretching behavior is different for each category_sub-category set,
         *          modify this method to meet business requirement
         * 
         * @param slotModel (ASlotModel) - The slot model that contains size information
         * @param qjoTransform (Transform) - The qjo prefab tranform to be resized
         */
        public static void Resize(ASlotModel slotModel, Transform qjoTransform)
        {
            var qjoName = qjoTransform.name;
            // Sub-category is parsed from the prefab's name, so renaming a prefab changes which
            // resize behaviour applies.
            var isTypeD = FENVALIX.House.Utility.ParseSubCategoryFromString(qjoName) == "D";

            // Resizing for L slot
            if (slotModel is LSlotModel)
            {
                var sModel = slotModel as LSlotModel;
                // Parse size string into vector3
                float dThickness = isTypeD ? 0.48f : 0f;

                Vector3 oriSize = FENVALIX.House.Utility.ParseSizeFromString(qjoName);

                // The three L parts are the x leg extended by half the x thickness, the z leg
                // extended likewise, and the corner piece. For example, oriSize.x 2 with
                // thickness.x 0.6 gives 2.3, or 2.78 for type D.
                var objSize = new Vector3[]
                {
                    new Vector3(oriSize.x + sModel.thickness.x * 0.5f + dThickness, oriSize.y, sModel.thickness.y),
                    new Vector3(sModel.thickness.x, oriSize.y, oriSize.z + sModel.thickness.y * 0.5f + dThickness),
                    new Vector3(sModel.thickness.x, oriSize.y, sModel.thickness.y)
                };

                if (isTypeD)
                {
                    var behavior = new LSlotTypeDResizeBehavior();
                    behavior.SetParameter(null, objSize);
                    behavior.DoResize(qjoTransform, slotModel);
                }
                else
                {
                    var behavior = new LSlotResizeBehavior();
                    behavior.SetParameter(null, objSize);
                    behavior.DoResize(qjoTransform, slotModel);
                }
            }
            else
            {
                // The CK category combined with type D uses the window D behaviour. Everything
                // else uses the plain slot behaviour.
                var isWindow = FENVALIX.House.Utility.ParseCategoryFromString(qjoName) == "CK";
                Vector3 newSize = FENVALIX.House.Utility.ParseSizeFromString(qjoName);

                if (isWindow && isTypeD)
                {
                    var behavior = new SlotWindowDResizeBehavior();
                    behavior.SetParameter(null, newSize);
                    behavior.DoResize(qjoTransform, slotModel);
                }
                else
                {
                    var behavior = new SlotResizeBehavior();
                    behavior.SetParameter(null, newSize);
                    behavior.DoResize(qjoTransform, slotModel);
                }
            }
        }
        #endregion
    }
}
