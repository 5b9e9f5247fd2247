using FENVALIX.House;
using FENVALIX.QJO;
using FENVALIX.QJO.Components;
using FENVALIX.QJO.Utility;
using System;
using System.IO;
using UnityEngine;
using FENVALIX.Renovation.Models;

namespace FENVALIX.Renovation.Utility
{
    /// <summary>
    /// Builds default reno objects for house controllers. Returns null, or null array entries,
    /// where no default exists.
    /// </summary>
    public static class RenoObjectsHelper
    {
        private static AssetBundle defaultQjosAB;

        #region Public
        /**
         * Method to generates a new slot renovation object, based of a provided house object (slot controller)
         * 
         * @param hseObj (ASlotController) - The house slot controller object
         * @return The generated reno object, if no compatible models can be loaded, will be NULL
         */
        public static SlotRenoObject GenerateNewRenoObjFrom(ASlotController hseObj)
        {
            // The bundle must be loaded before LoadAsset below.
            InitQJOs();

            ASlotModel obj = hseObj.GetModel<ASlotModel>();
            if (obj != null)
            {
                // Sizes are passed as raw values. A width or height of 0 changes the kind of
                // lookup GetDefaultQJOName performs.
                string qjoName = RenoDefaultQJOHelper.GetDefaultQJOName(obj.catCode, obj.subCatCode, obj.length.value, obj.width.value, obj.height.value);
                if (!string.IsNullOrEmpty(qjoName))
                {
                    // Find the "Prefab" of a certain catCode + subSubCat

                    TextAsset t = defaultQjosAB.LoadAsset<TextAsset>(qjoName);
                    if (t != null)
                    {
                        // Layout created will be served with value best fit
                        QJObject qjo = QJOJsonHelper.DeserializeQJO(t);
                        // Each call gets a new random guid. The house slot is linked only through
                        // parentIds.
                        return new SlotRenoObject(Guid.NewGuid())
                        {
                            parentIds = { hseObj.GetGuid() },
                            products = { qjo }
                        };
                    }
                }
            }

            return null;
        }

        /**
         * Method to generates a new floor renovation object, based of a provided house object (floor controller)
         * 
         * @param hseObj (Floor) - The house floor controller object
         * @return The generated reno object, if no compatible models can be loaded, will be NULL
         */
        public static FloorRenoObject GenerateNewRenoObjFrom(Floor hseObj)
        {
            var hseModel = hseObj.GetModel<FloorModel>();

            if (hseModel != null)
            {
                var roomType = hseModel.roomModel.type;

                string matName = RenoDefaultQJOHelper.GetDefaultMaterialName(roomType, "floor");

                if (!string.IsNullOrEmpty(matName))
                {
                    var material = new MaterialComponent(matName);
                    return new FloorRenoObject(Guid.NewGuid())
                    {
                        parentIds = { hseObj.GetGuid() },
                        products = { material }
                    };
                }
            }

            return null;
        }

        /**
         * Method to generates a new ceiling renovation object, based of a provided house object (ceiling controller)
         * 
         * @param hseObj (Ceiling) - The house ceiling controller object
         * @return The generated reno object, if no compatible models can be loaded, will be NULL
         */
        public static CeilingRenoObject GenerateNewRenoObjFrom(Ceiling hseObj)
        {
            var hseModel = hseObj.GetModel<CeilingModel>();

            if (hseModel != null)
            {
                var roomType = hseModel.roomModel.type;

                string matName = RenoDefaultQJOHelper.GetDefaultMaterialName(roomType, "ceiling");

                if (!string.IsNullOrEmpty(matName))
                {
                    var material = new MaterialComponent(matName);
                    return new CeilingRenoObject(Guid.NewGuid())
                    {
                        parentIds = { hseObj.GetGuid() },
                        products = { material }
                    };
                }
            }
            return null;
        }

        /**
         * Method to generates a new wall renovation object, based of a provided house object (wall controller)
         * 
         * @param hseObj (Wall) - The house wall controller object
         * @return The generated reno object, if no compatible models can be loaded, will be NULL
         */
        public static WallRenoObject[] GenerateNewRenoObjFrom(Wall hseObj)
        {
            // Index 0 is the front side and index 1 the back side. Either entry may stay null.
            WallRenoObject[] renos = new WallRenoObject[2];
            var hseView = hseObj.GetView<WallView>();
            var hseModel = hseObj.GetModel<WallModel>();
            if (hseModel == null)
            {
                return renos;
            }

            // Probes half a unit either side of the wall position along its direction to find the
            // room on each side. For example, position (2,0,3) with direction (1,0,0) probes x =
            // 2.5 and x = 1.5.
            Vector3 posFrontOfWall = (hseModel.direction * 0.5f) + hseView.transform.position;
            Vector3 posBackOfWall = (hseModel.direction * -0.5f) + hseView.transform.position;

            Room roomFrontOfWall = HouseHelper.GetRoomFromLocation(new Vector2(posFrontOfWall.x, posFrontOfWall.z));
            Room roomBackOfWall = HouseHelper.GetRoomFromLocation(new Vector2(posBackOfWall.x, posBackOfWall.z));

            if (hseModel != null)
            {
                var matName = string.Empty;
                // When no room is found at the probe point, room type "Other" is used.
                matName = RenoDefaultQJOHelper.GetDefaultMaterialName(roomFrontOfWall != null ? roomFrontOfWall.GetModel<RoomModel>().type : "Other", "wall");
                if (!string.IsNullOrEmpty(matName))
                {
                    renos[0] = new WallRenoObject(Guid.NewGuid());
                    renos[0].parentIds.Add(hseModel.guid);
                    renos[0].products.Add(new MaterialComponent(matName));
                    renos[0].direction = "front";
                }
                
                matName = RenoDefaultQJOHelper.GetDefaultMaterialName(roomBackOfWall != null ? roomBackOfWall.GetModel<RoomModel>().type : "Other", "wall");
                if (!string.IsNullOrEmpty(matName))
                {
                    renos[1] = new WallRenoObject(Guid.NewGuid());
                    renos[1].parentIds.Add(hseModel.guid);
                    renos[1].products.Add(new MaterialComponent(matName));
                    renos[1].direction = "back";
                }
            }
            return renos;
        }
        #endregion
        #region Private
        /// <summary>
        /// Loaded once from StreamingAssets and then kept for the rest of the process.
        /// </summary>
        private static void InitQJOs()
        {
            if (defaultQjosAB == null)
            {
                string defaultQjoAbPath = Path.Combine(Application.streamingAssetsPath, "QJO/qjos");

                // Loads the defacto defaultQjos into the memory for later use
                defaultQjosAB = AssetBundle.LoadFromFile(defaultQjoAbPath);
            }
        }
        #endregion
    }
}
