/*
 * Draws one room's ceiling as a generated mesh. Init adds the mesh parts, the collider and the
 * highlighter once. Repaint rebuilds the mesh whenever the Ceiling controller forwards an outline
 * or height change. Selection toggles the collider and a constant highlight.
 */
using System.Collections.Generic;
using HighlightingSystem;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    /// <summary>
    /// Ceiling surface of one room: the room's inner outline lifted to the ceiling height and
    /// facing down, selectable and highlighted like the floor.
    /// </summary>
    public class CeilingView : ASelectableView
    {
        private MeshRenderer _meshRenderer;

        private Highlighter _highlighter;

        private MeshCollider _collider;

        public CeilingView() { }

        protected override void Init(IModel model)
        {
            gameObject.AddComponent<MeshFilter>();
            _meshRenderer = gameObject.AddComponent<MeshRenderer>();

            CeilingModel ceilingModel = model as CeilingModel;
            if (ceilingModel != null)
            {
                // The model gets the default material first, so the CurrentMaterial assignment
                // below never receives null.
                if (ceilingModel.currentMaterial == null)
                {
                    ceilingModel.currentMaterial = HouseConstant.DEFAULT_MATERIAL;
                }
                Repaint(ceilingModel);
                CurrentMaterial = ceilingModel.currentMaterial;

                // Added after the first Repaint, so that call finds _collider null and skips
                // assigning the mesh.
                _collider = gameObject.AddComponent<MeshCollider>();

                _highlighter = gameObject.AddComponent<Highlighter>();
                _highlighter.constantColor = HouseHighlightColors.CEILING_COLOR;
                _highlighter.overlay = true;
            }
        }

        public override void SetIsSelectable(bool enabled)
        {
            base.SetIsSelectable(enabled);
            // Disabling the collider keeps pointer raycasts from hitting the ceiling while
            // selection is off.
            _collider.enabled = enabled;
        }

        protected override void OnSelectHandling(BaseEventData eventData)
        {
            _highlighter.constant = true;
        }

        protected override void OnDeselectHandling(BaseEventData eventData)
        {
            _highlighter.constant = false;
        }

        /// <summary>
        /// The object sits at the room position raised to the ceiling height, and the outline is
        /// stored relative to it.
        /// </summary>
        public void Repaint(CeilingModel ceilingModel)
        {
            // Suppose the room position is (2, 0, 3) and the height is 2.8, so the object sits at
            // (2, 2.8, 3). An inner point at (5, 0, 3) is lifted to (5, 2.8, 3) and becomes the
            // local vertex (3, 0, 0).
            Vector3 position = ceilingModel.roomModel.position;
            position.y += ceilingModel.heightFromGround;
            gameObject.transform.position = position;

            List<Vector3> innerPoints = ceilingModel.roomModel.innerPoints;
            Vector3[] pointPositions = new Vector3[innerPoints.Count];
            for (int i = 0; i < innerPoints.Count; ++i)
            {
                pointPositions[i] = innerPoints[i] + Vector3.up * ceilingModel.heightFromGround - position;
            }

            Mesh mesh = GetComponent<MeshFilter>().mesh;
            mesh.Clear(false);
            // Vector3.down makes the generated surface face downward, so it is seen from below.
            DynamicSurface.Generate(pointPositions, Vector3.down, ref mesh);
            if (_collider != null)
            {
                // The collider reuses the rebuilt mesh, so clicks follow the new outline.
                _collider.sharedMesh = mesh;
            }
        }

        public Material CurrentMaterial
        {
            get { return _meshRenderer.sharedMaterial; }
            set { _meshRenderer.sharedMaterial = value; }
        }
    }
}
