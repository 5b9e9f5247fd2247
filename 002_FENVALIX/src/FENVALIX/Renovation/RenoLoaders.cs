/*
 * Four concrete renovation loaders. The ceiling, floor and wall loaders follow the same steps.
 * Each builds a material bundle URL from the first product's DisplayName and downloads it through
 * QJResourceManager. It then loads the Material of that name, applies it with
 * RenoSceneHelper.ApplyMaterialToSurface and completes. The slot loader instead finds the slot's
 * view through the first parent id and runs a QJOViewLoader under that view's transform. It then
 * resizes the result to the slot model and turns the slot's own prefab off. Every loader reports
 * through the base handlers, which dispose it at the end.
 */
using System;
using FENVALIX.QJO.Components;
using FENVALIX.Renovation.Models;
using FENVALIX.Renovation.Utility;
using UnityEngine;
using FENVALIX.House;
using UnityEngine.Events;
using FENVALIX.Common;
using UnityEngine.Networking;
using FENVALIX.QJO.View;
using FENVALIX.QJO.Utility;

namespace FENVALIX.Renovation
{
    public class RenoCeilingLoader : ARenoLoader
    {
        public RenoCeilingLoader() : base() {}

        /// <summary>
        /// When the object fails IsRenoObjValid, this loader raises no callback at all, unlike the
        /// slot loader.
        /// </summary>
        protected override void Do()
        {
            if (IsRenoObjValid())
            {
                var platformFolder = RenoConstants.GetPlatformFolder();
                // Requires at least one product; IsRenoObjValid checks only the parent ids.
                var matName = status.renoObj.products[0].DisplayName;
                // The URL uses the lowercased name, but the asset inside the bundle is loaded by
                // the name as written.
                var url = string.Format(RenoConstants.QJO_URL_FORMAT, platformFolder, RenoConstants.materialFolder, matName.ToLower());

                QJResourceManager.LoadAsset<AssetBundle>(this, url, 0, (AssetBundle bundle) => {
                    var request = bundle.LoadAssetAsync<Material>(matName);
                    request.completed += ((AsyncOperation op) => {
                        // A missing material is logged and still ends in HandleComplete rather
                        // than HandleError, with status.result left as it was.
                        if (request.asset as Material == null)
                        {
                            Debug.LogError("request.asset is null!!!::\n" + matName);
                        }
                        else
                        {
                            status.result = request.asset as Material;
                        
                            // renovation apply ceiling
                            RenoSceneHelper.ApplyMaterialToSurface(house, status);
                        }
                        // Called only after the material has been applied, so listeners see the
                        // surface already changed.
                        HandleComplete(status.id.ToString(), status.result);

                    });
                },
                (QJResourceManager.EProgressState state, string error) =>
                {
                    // A download failure ends the operation through HandleError, which also
                    // disposes this loader.
                    HandleError(status.id.ToString(), error);
                },
                (QJResourceManager.EProgressState state, float progress) =>
                {
                    HandleProgress(status.id.ToString(), progress);
                });
            }
        }
    }

    public class RenoFloorLoader : ARenoLoader
    {
        public RenoFloorLoader() : base() {}

        /// <summary>
        /// Same steps as RenoCeilingLoader.Do; which surface receives the material is left to
        /// RenoSceneHelper, working from the status.
        /// </summary>
        protected override void Do()
        {
            if (IsRenoObjValid())
            {
                var platformFolder = RenoConstants.GetPlatformFolder();
                var matName = status.renoObj.products[0].DisplayName;
                var url = string.Format(RenoConstants.QJO_URL_FORMAT, platformFolder, RenoConstants.materialFolder, matName.ToLower());

                QJResourceManager.LoadAsset<AssetBundle>(this, url, 0, (AssetBundle bundle) => {
                    var request = bundle.LoadAssetAsync<Material>(matName);
                    request.completed += ((AsyncOperation op) => {
                        if (request.asset as Material == null)
                        {
                            Debug.LogError("request.asset is null!!!::\n" + matName);
                        }
                        else
                        {
                        
                            status.result = request.asset as Material;
                        
                            // renovation apply floor
                            RenoSceneHelper.ApplyMaterialToSurface(house, status);
                        }
                        // Completion follows the apply step here as well; a missing material
                        // completes with the earlier result.
                        HandleComplete(status.id.ToString(), status.result);
                    });
                },
                (QJResourceManager.EProgressState state, string error) =>
                {
                    HandleError(status.id.ToString(), error);
                },
                (QJResourceManager.EProgressState state, float progress) =>
                {
                    HandleProgress(status.id.ToString(), progress);
                });
            }
        }
    }

    public class RenoSlotLoader : ARenoLoader
    {
        public RenoSlotLoader() : base() {}

        /// <summary>
        /// Product loading is delegated to QJOViewLoader. Its progress and errors go straight to
        /// the base handlers, and its completion goes through HandleQJOComplete.
        /// </summary>
        protected override void Do()
        {
            if (IsRenoObjValid())
            {
                // A first product that is not a QJObject is passed on as null.
                var qjo = GetFirstProductFromRenoObject(status.renoObj);
                // As a side effect this also sets view, which HandleQJOComplete reads later.
                var trans = GetSlotTransformFromRenoObject(status.renoObj);
                
                // This loader is created directly, not through QJOViewManager, so the manager's
                // per-parent reuse and unload bookkeeping does not cover it.
                var loader = QJOViewLoader.GetNewInstance();

                loader.Execute(qjo as QJObject, trans, 
                HandleProgress,
                HandleQJOComplete,
                HandleError);
            }
            else
            {
                // An invalid object completes at once with a null result, which also disposes this
                // loader.
                HandleComplete(status.id.ToString(), null);
            }
        }

        /// <summary>
        /// A null result skips both the resize and the prefab toggle. A non-null result hides the
        /// slot prefab even when it is not a Transform.
        /// </summary>
        private void HandleQJOComplete( string id, QJObject qjo, UnityEngine.Object result )
        {
            if(result != null)
            {
                if(result is Transform)
                {
                    // Relies on view having been set by GetSlotTransformFromRenoObject during Do.
                    var slotModel = (view as ASlotView).GetController<ASlotController>().GetModel<ASlotModel>();
                    RenoResizeHelper.Resize(slotModel, result as Transform);
                }
                RenoSceneHelper.ToggleSlotPrefabOnOff(false, house, status.renoObj.parentIds[0]);
            }
            HandleComplete(id, result);
        }

        /// <summary>
        /// Returns null for a null object or an empty product list.
        /// </summary>
        private IQJObject GetFirstProductFromRenoObject(ARenoObject obj)
        {
            if(obj != null && obj.products.Count > 0)
            {
                return obj.products[0];
            }
            return null;
        }

        /// <summary>
        /// Returns null when there is no parent id; otherwise the first parent id is treated as a
        /// slot id.
        /// </summary>
        private Transform GetSlotTransformFromRenoObject(ARenoObject obj)
        {
            if (obj != null && obj.parentIds.Count > 0)
            {
                var slotId = obj.parentIds[0];
                var controller = house.GetController<ASlotController>(slotId);
                view = controller.GetView<ASlotView>();
                return (view as MonoBehaviour).transform;
            }

            return null;
        }
    }

    public class RenoWallLoader : ARenoLoader
    {
        public RenoWallLoader(): base() {}

        /// <summary>
        /// Same steps as the ceiling and floor loaders; a missing material still completes instead
        /// of raising an error.
        /// </summary>
        protected override void Do()
        {
            if (IsRenoObjValid())
            {
                var platformFolder = RenoConstants.GetPlatformFolder();
                var matName = status.renoObj.products[0].DisplayName;
                var url = string.Format(RenoConstants.QJO_URL_FORMAT, platformFolder, RenoConstants.materialFolder, matName.ToLower());

                QJResourceManager.LoadAsset<AssetBundle>(this, url, 0, (AssetBundle bundle) => {
                    var request = bundle.LoadAssetAsync<Material>(matName);
                    request.completed += ((AsyncOperation op) => {
                        if (request.asset as Material == null)
                        {
                            Debug.LogError("request.asset is null!!!::\n" + matName);
                        }
                        else
                        {
                        
                            status.result = request.asset as Material;
                        
                            // renovation apply wall
                            RenoSceneHelper.ApplyMaterialToSurface(house, status);
                        }

                        HandleComplete(status.id.ToString(), status.result);
                    });
                },
                (QJResourceManager.EProgressState state, string error) =>
                {
                    HandleError(status.id.ToString(), error);
                },
                (QJResourceManager.EProgressState state, float progress) =>
                {
                    HandleProgress(status.id.ToString(), progress);
                });
            }
        }
    }
}
