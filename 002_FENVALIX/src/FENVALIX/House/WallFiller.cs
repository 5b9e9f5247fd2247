/*
 * Provides a selectable filler piece under a WallView. Init adds a renderer, a mesh filter, a
 * light baker copied from the wall's, a highlighter, and a black top cap object parented to the
 * wall. Repaint extrudes the outline to a height, rebuilds the cap just above it, remaps part of
 * the second UV set, and decides which face the filler belongs to from the points' z. Selection
 * queries and pointer-down defer to the parent wall; selecting the filler also selects the wall
 * object and highlights the filler.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    public class WallFiller : MonoBehaviour, ISelectable
    {
        public MeshFilter meshFilter { get; private set; }
        public MeshRenderer meshRenderer { get; private set; }
        public WallView parent { get; private set; }
        public WallSurface.ESide side { get; private set; }
        private MeshFilter _wallTopMesh;
        private HighlightingSystem.Highlighter _highlighter;

        /// <summary>
        /// to be called after WallView initialized.
        /// </summary>
        public void Init(WallView parent, PrefabLightBaker prefabLightBaker)
        {
            this.parent = parent;
            name = "Wall Filler";
            transform.SetParent(parent.transform);
            // Zeroing the local transform puts the filler mesh in the wall's local space.
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;

            meshRenderer = gameObject.AddComponent<MeshRenderer>();
            meshRenderer.material = HouseConstant.DEFAULT_MATERIAL;
            meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

            meshFilter = gameObject.AddComponent<MeshFilter>();

            PrefabLightBaker filterPrefabLightBaker = gameObject.AddComponent<PrefabLightBaker>();
            // The filler gets its own baker holding a copy of the wall's settings, applied at
            // once.
            filterPrefabLightBaker.Copy(prefabLightBaker);
            filterPrefabLightBaker.ApplyBakedLighting();

            // The cap hangs off the wall, not off the filler, so SetActive has to toggle it
            // separately.
            if (_wallTopMesh == null)
            {
                GameObject obj = new GameObject("wall filler top");
                obj.transform.SetParent(parent.transform);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                _wallTopMesh = obj.AddComponent<MeshFilter>();
                MeshRenderer meshRenderer = obj.AddComponent<MeshRenderer>();
                meshRenderer.sharedMaterial = HouseConstant.DEFAULT_BLACK_MATERIAL;
                meshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
                meshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
                meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                meshRenderer.receiveShadows = false;
            }

            _highlighter = gameObject.AddComponent<HighlightingSystem.Highlighter>();
            _highlighter.constantColor = HouseHighlightColors.SELECTED_COLOR;
            _highlighter.overlay = true;
        }

        public void SetIsSelectable(bool enabled)
        {
            parent.SetIsSelectable(enabled);
        }

        public bool IsSelectable()
        {
            return parent.IsSelectable();
        }

        public int MinimumClickCount()
        {
            return parent.MinimumClickCount();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            parent.OnPointerDown(eventData);
        }

        /// <summary>
        /// Selection happens on release, and only for a left click that meets the parent's minimum
        /// click count while the parent is selectable.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            if (IsSelectable() == false || 
                eventData.button != PointerEventData.InputButton.Left || 
                eventData.clickCount < MinimumClickCount())
            {
                return;
            }

            HouseInput.instance.SetSelectedGameObject(gameObject, eventData);
        }

        public void OnSelect(BaseEventData eventData)
        {
            parent.OnSelect(eventData);
            // Adds the parent wall object to the selection alongside this filler, then highlights
            // the filler.
            HouseInput.instance.AddSelectedGameObject(parent.gameObject, eventData as PointerEventData, false);
            TurnOnHighlight(true);
        }

        public void OnDeselect(BaseEventData eventData)
        {
            parent.OnDeselect(eventData);
        }

        public void Repaint(Vector3[] points, float height, Mesh lightmapPrefabMesh)
        {
            // Reading meshFilter.mesh gives this filler its own mesh instance, which is cleared
            // and refilled in place.
            Mesh mesh = meshFilter.mesh;
            mesh.Clear(false);
            DynamicPolygon.Extrude(points, height, ref mesh, lightmapPrefabMesh, false);

            // Extrude top piece
            RepaintWallUp(_wallTopMesh, points);
            // The cap sits 0.005 above the extrusion height, e.g. 2.7 becomes 2.705, so it is not
            // in the same plane as the extruded top.
            _wallTopMesh.transform.localPosition = new Vector3(0, height + 0.005f, 0);

            // Must run after Extrude, which produces the uv2 that is remapped here.
            SetupUV2(points, ref mesh);

            // Face
            float[] zPositions = points.Select(p => p.z).ToArray();
            float maxZ = Mathf.Max(zPositions);
            // Any point with z above 1 mm puts the filler on the front face; otherwise it counts as
            // the back face.
            side = maxZ > 0.001f ? WallSurface.ESide.Front : WallSurface.ESide.Back;
        }

        private void RepaintWallUp(MeshFilter meshFilter, Vector3[] edgePoints)
        {
            Mesh mesh = meshFilter.mesh;
            mesh.Clear(false);
            DynamicSurface.Generate(edgePoints, Vector3.up, ref mesh);
        }

        private void SetupUV2(Vector3[] points, ref Mesh mesh)
        {
            Vector2[] uv2 = mesh.uv2;
            // From index points.Length*2 onward, uv2 x is squeezed toward 0.5 by a factor of 0.6,
            // e.g. 1.0 becomes 0.8 and 0 becomes 0.2; earlier vertices are left untouched.
            for (int i = points.Length * 2; i < uv2.Length; ++i)
            {
                uv2[i].x = (uv2[i].x - 0.5f) * 0.6f + 0.5f;
            }

            mesh.uv2 = uv2;
        }

        public void TurnOnHighlight(bool enable)
        {
            _highlighter.constant = enable;
        }

        public void SetMaterial(Material material)
        {
            meshRenderer.sharedMaterial = material;
        }

        public void SetActive(bool enabled)
        {
            gameObject.SetActive(enabled);
            // Relies on Init having created the cap.
            _wallTopMesh.gameObject.SetActive(enabled);
        }
    }
}
