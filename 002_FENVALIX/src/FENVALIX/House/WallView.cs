/*
 * Unity view that builds a wall's geometry from its WallModel. Init creates the main extruded
 * mesh, front and back WallSurface objects, flat top and bottom caps, and four WallFiller objects,
 * then calls Repaint. Repaint converts the model's world-space outline into the wall's local
 * frame, where the wall direction is +z. It rebuilds each piece from that outline, sets wall
 * thickness on attached openings, and cuts opening meshes out with CSG. AddOpening and
 * RemoveOpening keep the opening lists and trigger a Repaint when the object list changes.
 * Selection swaps the top cap's material and height.
 */
using DG.Tweening;
using Parabox.CSG;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace FENVALIX.House
{
    public class WallView : ASelectableView
    {
        public WallModel wallModel;
        public GameObject wallInner;
        /// <summary>
        /// Replaced with a new, disabled MeshCollider on every Repaint.
        /// </summary>
        public MeshCollider sizeCollider { get; private set; }
        public WallSurface[] wallSurface { get; private set; }
        /// <summary>
        /// Reads from the front surface's renderer. Setting it also updates the main mesh renderer
        /// and every filler on the Front side.
        /// </summary>
        public Material frontMaterial
        {
            get
            {
                if (wallSurface == null || wallSurface[0] == null) return null;
                return wallSurface[0].meshRenderer.sharedMaterial;
            }
            set
            {
                if (wallSurface == null || wallSurface[0] == null) return;
                _meshRenderer.sharedMaterial = value;

                wallSurface[(int)WallSurface.ESide.Front].SetMaterial(value);
                for (int i = 0; i < wallFillers.Count; i++)
                {
                    if (wallFillers[i].side != WallSurface.ESide.Front) continue;
                    wallFillers[i].SetMaterial(value);
                }
            }
        }
        /// <summary>
        /// Unlike frontMaterial, the setter leaves the main mesh renderer untouched and changes
        /// only the back surface and Back-side fillers.
        /// </summary>
        public Material backMaterial
        {
            get
            {
                if (wallSurface == null || wallSurface[1] == null) return null;
                return wallSurface[1].meshRenderer.sharedMaterial;
            }
            set
            {
                if (wallSurface == null || wallSurface[1] == null) return;

                wallSurface[1].SetMaterial(value);

                for (int i = 0; i < wallFillers.Count; i++)
                {
                    if (wallFillers[i].side != WallSurface.ESide.Back) continue;
                    wallFillers[i].SetMaterial(value);
                }
            }
        }

        /// <summary>
        /// Lifts the top cap above the wall's height so it lies just over the extruded top face
        /// instead of on the same plane. With a height of 2.8, the cap sits at 2.805, or 2.81 while
        /// selected.
        /// </summary>
        private const float wallTopNormalOffset = 0.005f;
        private const float wallTopSelectedOffset = 0.01f;

        /// <summary>
        /// Static, so one prefab is shared by every WallView and loaded from the bundle only by the
        /// first Init. Its MeshFilter mesh and PrefabLightBaker are reused for lightmap data.
        /// </summary>
        private static GameObject _lightmapPrefab;

        private MeshRenderer _meshRenderer;

        /// <summary>
        /// Opening GameObjects that are subtracted from the wall meshes. This list is kept apart
        /// from the guid list, which is used only to push thickness to the openings' models.
        /// </summary>
        private List<GameObject> _attachedOpeningList;
        private List<Guid> _attachedGuidList;

        private MeshFilter _wallTopMesh;
        private MeshFilter _wallBottomMesh;
        private Renderer _wallTopRenderer;
        private Renderer _wallBottomRenderer;

        /// <summary>
        /// Filled with four fillers in Init. RepaintFillers indexes this list by filler-point set,
        /// so a model with more than four sets would index past its end.
        /// </summary>
        private List<WallFiller> wallFillers = new List<WallFiller>();

        /// <summary>
        /// The order matters: the surfaces, caps and fillers must exist before the material setters
        /// and Repaint use them. Position and direction are applied last, because Repaint works
        /// only in local coordinates.
        /// </summary>
        protected override void Init(IModel model)
        {
            _attachedOpeningList = new List<GameObject>();
            _attachedGuidList = new List<Guid>();

            if (_lightmapPrefab == null)
            {
                _lightmapPrefab = HouseDataManager.prefabBundle.LoadAsset<GameObject>("Wall");
            }

            gameObject.AddComponent<MeshFilter>();
            _meshRenderer = gameObject.AddComponent<MeshRenderer>();

            var lightmap = gameObject.AddComponent<PrefabLightBaker>();
            lightmap.Copy(_lightmapPrefab.GetComponent<PrefabLightBaker>());

            wallModel = model as WallModel;

            // Surfaces and caps are built only when absent. Index 0 is Front and index 1 is Back,
            // the order the rest of the class assumes.
            if (wallSurface == null)
            {
                wallSurface = new WallSurface[2];

                for (int i = 0; i < wallSurface.Length; i++)
                {
                    wallSurface[i] = new GameObject().AddComponent<WallSurface>();
                    wallSurface[i].Init(this, i == 0 ? WallSurface.ESide.Front : WallSurface.ESide.Back);
                    wallSurface[i].gameObject.AddComponent<PrefabLightBaker>().Copy(_lightmapPrefab.GetComponent<PrefabLightBaker>());
                }
            }

            if (_wallTopMesh == null)
            {
                var topGO = new GameObject("wall top");
                topGO.transform.SetParent(transform);
                topGO.transform.localPosition = new Vector3(0, wallModel.size.y + wallTopNormalOffset, 0);
                topGO.transform.localRotation = Quaternion.identity;
                _wallTopMesh = topGO.AddComponent<MeshFilter>();
                _wallTopRenderer = topGO.AddComponent<MeshRenderer>();
                _wallTopRenderer.sharedMaterial = HouseConstant.DEFAULT_BLACK_MATERIAL;
                _wallTopRenderer.lightProbeUsage = LightProbeUsage.Off;
                _wallTopRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
                _wallTopRenderer.shadowCastingMode = ShadowCastingMode.Off;
                _wallTopRenderer.receiveShadows = false;
            }

            if (_wallBottomMesh == null)
            {
                var bottomGO = new GameObject("wall bottom");
                bottomGO.transform.SetParent(transform);
                bottomGO.transform.localPosition = new Vector3(0, 0, 0);
                bottomGO.transform.localRotation = Quaternion.identity;
                _wallBottomMesh = bottomGO.AddComponent<MeshFilter>();
                _wallBottomRenderer = bottomGO.AddComponent<MeshRenderer>();
                _wallBottomRenderer.sharedMaterial = HouseConstant.DEFAULT_MATERIAL;
                _wallBottomRenderer.lightProbeUsage = LightProbeUsage.Off;
                _wallBottomRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
                _wallBottomRenderer.shadowCastingMode = ShadowCastingMode.Off;
            }

            // Fillers start inactive; RepaintFillers turns on only as many as the model has point
            // sets.
            for (int i = 0; i < 4; i++)
            {
                var filler = new GameObject("filler").AddComponent<WallFiller>();
                filler.Init(this, _lightmapPrefab.GetComponent<PrefabLightBaker>());
                filler.gameObject.SetActive(false);
                wallFillers.Add(filler);
            }

            if (wallModel != null)
            {
                frontMaterial = wallModel.frontMaterial;
                backMaterial = wallModel.backMaterial;

                Repaint(wallModel);

                UpdateDirection(wallModel.direction);
                UpdatePosition(wallModel.position);
            }

            SetIsSelectable(true);
        }

        protected override void OnSelectHandling(BaseEventData eventData)
        {
            Debug.Log("wall selected");
            SetSelected(true);
        }

        protected override void OnDeselectHandling(BaseEventData eventData)
        {
            Debug.Log("wall deselected");
            SetSelected(false);
        }

        #region COMMAND

        /// <summary>
        /// Height is read through the controller's model, not the wallModel field. Deselecting also
        /// turns off highlight on both surfaces, while selecting does not turn it on.
        /// </summary>
        public void SetSelected(bool isSelected)
        {
            if (isSelected)
            {
                _wallTopRenderer.sharedMaterial = HouseConstant.WALL_SELECTED_MATERIAL;
                _wallTopRenderer.transform.localPosition = new Vector3(0f, GetController<Wall>().GetModel<WallModel>().size.y + wallTopSelectedOffset);
            }
            else
            {
                _wallTopRenderer.sharedMaterial = HouseConstant.DEFAULT_BLACK_MATERIAL;
                _wallTopRenderer.transform.localPosition = new Vector3(0f, GetController<Wall>().GetModel<WallModel>().size.y + wallTopNormalOffset);

                for (int i = 0; i < wallSurface.Length; i++)
                {
                    wallSurface[i].TurnOnHighlight(false);
                }
            }
        }


        /// <summary>
        /// Rebuild order: remove the old collider, clear the mesh, convert the outline to local
        /// space, and build the caps and surfaces. Then extrude the main mesh and push thickness to
        /// openings. CSG subtraction must follow all mesh building so it cuts the fresh meshes, and
        /// the lightmap is applied to the cut result. Last come the disabled collider and the
        /// fillers.
        /// </summary>
        public void Repaint(WallModel wallModel)
        {
            Destroy(sizeCollider);

            // MeshFilter.mesh gives this object its own mesh instance, so clearing it does not
            // touch a shared asset.
            var mesh = GetComponent<MeshFilter>().mesh;
            mesh.Clear(false);

            Vector3[] edgePoints = ConvertWorldToLocal(wallModel.listEdgePoints, wallModel.position, wallModel.direction).ToArray();
            RepaintWallUp(_wallTopMesh, edgePoints);
            RepaintWallUp(_wallBottomMesh, edgePoints);
            RepaintWallInner(edgePoints, wallModel.size);

            // Re-places the caps for the current height; the bottom cap stays at local y 0.
            _wallTopMesh.transform.localPosition = new Vector3(0f, wallModel.size.y + wallTopNormalOffset);
            _wallBottomMesh.transform.localPosition = new Vector3(0f, 0f);

            Mesh lightmapMesh = _lightmapPrefab.GetComponent<MeshFilter>().sharedMesh;

            DynamicPolygon.Extrude(edgePoints, wallModel.size.y, ref mesh, lightmapMesh, false);

            // Each opening gets this wall's thickness plus the small top offset, keyed by this
            // wall's guid.
            RepaintOpenings(wallModel.GetThickness());
            SubstractOpenings();
            ApplyLightmap();

            sizeCollider = gameObject.AddComponent<MeshCollider>();
            sizeCollider.enabled = false;

            RepaintFillers(wallModel);
        }

        /// <summary>
        /// Both caps use the same outline turned into an upward-facing surface; they differ only in
        /// height and material.
        /// </summary>
        private void RepaintWallUp(MeshFilter meshFilter, Vector3[] edgePoints)
        {
            Mesh mesh = meshFilter.mesh;
            mesh.Clear(false);
            DynamicSurface.Generate(edgePoints, Vector3.up, ref mesh);
        }

        /// <summary>
        /// In local space the wall faces +z. The two outline points with the largest z form the
        /// front face and the two with the smallest z form the back, each sorted by x. For example,
        /// from (0,0,0.1), (3,0,0.1), (3,0,-0.1) and (0,0,-0.1), the front gets (0,0,0.1) then
        /// (3,0,0.1).
        /// </summary>
        private void RepaintWallInner(Vector3[] edgePoints, Vector3 size)
        {
            Vector3[] wallSurfaceEdgePoints = edgePoints.OrderBy(p => -p.z).Take(2).OrderBy(p => p.x).ToArray();
            GameObject innerPrefab = _lightmapPrefab;

            wallSurface[0].Repaint(wallSurfaceEdgePoints, size.y, innerPrefab.GetComponent<MeshFilter>().sharedMesh);

            wallSurfaceEdgePoints = edgePoints.OrderBy(p => p.z).Take(2).OrderBy(p => p.x).ToArray();
            wallSurface[1].Repaint(wallSurfaceEdgePoints, size.y, innerPrefab.GetComponent<MeshFilter>().sharedMesh);
        }

        /// <summary>
        /// Activates and rebuilds one filler per filler-point set, then hides the rest. Height
        /// comes from GetHeight rather than size.y.
        /// </summary>
        private void RepaintFillers(WallModel wallModel)
        {
            Mesh fillerLightmapMesh = _lightmapPrefab.GetComponent<MeshFilter>().sharedMesh;

            int index = 0;
            for (; index < wallModel.fillerPoints.Count; index++)
            {
                Vector3[] fillerEdgePoints = ConvertWorldToLocal(wallModel.fillerPoints[index].ToList(), wallModel.position, wallModel.direction).ToArray();
                wallFillers[index].SetActive(true);
                wallFillers[index].Repaint(fillerEdgePoints, wallModel.GetHeight(), fillerLightmapMesh);
            }

            for (; index < wallFillers.Count; index++)
            {
                wallFillers[index].SetActive(false);
            }
        }

        /// <summary>
        /// Subtracts the wall position, then rotates by minus the direction's yaw so the direction
        /// maps to +z. Pitch is ignored. For direction (1,0,0), the yaw is 90 and the rotation is
        /// 270, so a point one unit along +x from the position becomes (0,0,1).
        /// </summary>
        private List<Vector3> ConvertWorldToLocal(List<Vector3> worldPosList, Vector3 relevantPos, Vector3 dir)
        {
            List<Vector3> localPosList = new List<Vector3>();
            float relevantAngleY = Quaternion.LookRotation(dir).eulerAngles.y;
            float relY = 360f - relevantAngleY;
            Quaternion relevantInverseRot = Quaternion.Euler(0f, relY, 0f);

            for (int i = 0; i < worldPosList.Count; i++)
            {
                var p = relevantInverseRot * (worldPosList[i] - relevantPos);
                localPosList.Add(p);
            }

            return localPosList;
        }

        /// <summary>
        /// Guids whose controller House can no longer find are skipped.
        /// </summary>
        private void RepaintOpenings(float thickness)
        {
            Guid relevantGuid = GetController<Wall>().GetGuid();
            for (int i = 0; i < _attachedGuidList.Count; i++)
            {
                var viewObj = House.instance.GetController<IHouseContainer>(_attachedGuidList[i]);
                if (viewObj == null) continue;

                var viewObjModel = viewObj.GetModel<IHouseContainerModel>();
                viewObjModel.SetThickness(relevantGuid, thickness + wallTopNormalOffset);
            }
        }

        /// <summary>
        /// The openings are parented to the wall, and the wall is moved to the origin with no
        /// rotation. The subtraction then runs in the wall's own frame, while the openings keep
        /// their placement relative to it. The transform and the original parents are restored
        /// afterwards, by matching list index.
        /// </summary>
        private void SubstractOpenings()
        {
            if (_attachedOpeningList.Count == 0)
            {
                return;
            }

            var openingParents = new List<Transform>();
            foreach (var openingItem in _attachedOpeningList)
            {
                openingParents.Add(openingItem.transform.parent);
                openingItem.transform.SetParent(transform);
            }

            Vector3 curPosition = transform.position;
            Quaternion curRotation = transform.rotation;

            transform.position = Vector3.zero;
            transform.rotation = Quaternion.identity;

            Mesh lightmapMesh = _lightmapPrefab.GetComponent<MeshFilter>().sharedMesh;

            foreach (var opening in _attachedOpeningList)
            {
                Mesh openingMesh = opening.GetComponent<MeshFilter>().sharedMesh;
                // Gives the opening mesh lightmap data from the shared prefab mesh before it is
                // used in the subtraction.
                DynamicPolygon.AttachLightmapToMesh(ref openingMesh, lightmapMesh, 0);

                // The result is assigned before the next pass, so each opening cuts the mesh
                // already cut by the ones before it. The main mesh and both surfaces are each cut
                // in turn.
                Mesh wallMesh = CSG.Subtract(this.gameObject, opening);
                this.GetComponent<MeshFilter>().mesh = wallMesh;

                for (int i = 0; i < wallSurface.Length; i++)
                {
                    wallMesh = CSG.Subtract(wallSurface[i].gameObject, opening);
                    wallSurface[i].meshFilter.mesh = wallMesh;
                }
            }

            transform.position = curPosition;
            transform.rotation = curRotation;

            for (int i = 0; i < _attachedOpeningList.Count; i++)
            {
                _attachedOpeningList[i].transform.SetParent(openingParents[i]);
            }
        }

        public void UpdatePosition(Vector3 position)
        {
            gameObject.transform.position = position;
        }

        /// <summary>
        /// A zero vector is ignored because it gives no facing to assign to transform.forward.
        /// </summary>
        public void UpdateDirection(Vector3 direction)
        {
            if (direction == Vector3.zero)
            {
                return;
            }

            transform.forward = direction;
        }

        /// <summary>
        /// Covers the main mesh and both surfaces; the fillers are not rebaked here.
        /// </summary>
        private void ApplyLightmap()
        {
            var lightmap = GetComponent<PrefabLightBaker>();
            lightmap.ApplyBakedLighting();

            for (int i = 0; i < wallSurface.Length; i++)
            {
                wallSurface[i].GetComponent<PrefabLightBaker>().ApplyBakedLighting();
            }
        }

        /// <summary>
        /// The guid and the object are tracked separately. Only a newly added object triggers
        /// Repaint, so a new guid with an already-known object does not redraw.
        /// </summary>
        public void AddOpening(Guid attachedGuid, GameObject openingObj, WallModel model)
        {
            if (!_attachedGuidList.Contains(attachedGuid))
            {
                _attachedGuidList.Add(attachedGuid);
            }

            if (!_attachedOpeningList.Contains(openingObj))
            {
                _attachedOpeningList.Add(openingObj);
                Repaint(model);
            }
        }

        /// <summary>
        /// Mirrors AddOpening: Repaint runs only when the object was actually in the list.
        /// </summary>
        public void RemoveOpening(Guid attachedGuid, GameObject openingObj, WallModel model)
        {
            if (_attachedGuidList.Contains(attachedGuid))
            {
                _attachedGuidList.Remove(attachedGuid);
            }

            if (_attachedOpeningList.Contains(openingObj))
            {
                _attachedOpeningList.Remove(openingObj);
                Repaint(model);
            }
        }

        /// <summary>
        /// Sums width times height of each opening's local mesh bounds, ignoring scale and depth. A
        /// 0.9 by 2.1 opening adds 1.89; objects without a MeshFilter add nothing.
        /// </summary>
        public float GetTotalOpeningArea()
        {
            float openingSum = 0f;
            foreach (var door in _attachedOpeningList)
            {
                var mf = door.GetComponent<MeshFilter>();
                if (mf != null)
                {
                    var doorSize = mf.sharedMesh.bounds.size;
                    openingSum += doorSize.x * doorSize.y;
                }
            }

            return openingSum;
        }

        public void TurnOnWallFrontHightlight(bool enable)
        {
            wallSurface[0].TurnOnHighlight(enable);
        }

        public void TurnOnWallBackHightlight(bool enable)
        {
            wallSurface[1].TurnOnHighlight(enable);
        }

        /// <summary>
        /// Returns ESide.Count when the surface does not belong to this wall.
        /// </summary>
        public WallSurface.ESide GetWallSurfaceSide(WallSurface surface)
        {
            for (int i = 0; i < wallSurface.Length; i++)
            {
                if (wallSurface[i] == surface) return (WallSurface.ESide)i;
            }

            return WallSurface.ESide.Count;
        }

        public WallSurface GetSurface(WallSurface.ESide side)
        {
            return wallSurface[(int)side];
        }

        /// <summary>
        /// Compares where the wall's start and end points sit in the room's point list. A gap
        /// larger than 1 is the wrap between the last and first points, so its sign is flipped.
        /// With five points, start 4 and end 0 give -4, which becomes 4 and selects the back. Start
        /// 2 and end 1 give -1, which selects the front. A point missing from the list gives index
        /// -1, used as is.
        /// </summary>
        public WallSurface GetSurfaceInRoom(RoomModel roomModel)
        {
            var wall = GetController<Wall>();
            var wallModel = wall.GetModel<WallModel>();
            int startIndex = roomModel.pointRefList.FindIndex(p => p == wallModel.startPointGuid);
            int endIndex = roomModel.pointRefList.FindIndex(p => p == wallModel.endPointGuid);

            int diff = endIndex - startIndex;
            if (Mathf.Abs(diff) > 1)
            {
                diff = -diff;
            }

            if (diff > 0)
            {
                return wallSurface[1];
            }
            else
            {
                return wallSurface[0];
            }
        }

        /// <summary>
        /// Sets the material of the bottom cap drawn at floor level.
        /// </summary>
        public void SetFloorMaterial(Material material)
        {
            _wallBottomRenderer.sharedMaterial = material;
        }

        #endregion COMMAND
    }
}
