/*
 * Builds the view for an L-shaped slot. After loading the prefab, it creates three box meshes for
 * the length arm, the width arm and the corner joint. It derives their reference sizes from the
 * size encoded in the prefab's first child name plus the thickness. A resize behaviour is picked
 * by sub-category, and that behaviour receives the meshes and reference sizes through
 * OnSetResizeBehavior. GetSlotMeshes hands the same meshes to the controller for cutting walls.
 */
using UnityEngine;

namespace FENVALIX.House
{
    public class LSlotView : ASlotView
    {
        /// <summary>
        /// Indexes the parallel _slotMeshes and _originSizes arrays; Count gives their length.
        /// </summary>
        private enum ESectionType
        {
            Length,
            Width,
            Joint,

            Count
        }

        private GameObject[] _slotMeshes;

        private Vector3[] _originSizes;

        protected override void Init(IModel model)
        {
            base.Init(model);

            LSlotModel slotModel = model as LSlotModel;
            if (slotModel != null)
            {
                // Load Prefab first
                LoadPrefab(slotModel.prefabName);

                // Order matters: prefab first, then meshes and _originSizes, then the behaviour,
                // then Resize, which needs both the behaviour and the prefab transform.
                CreateSlotMesh(slotModel.thickness, slotModel.size);

                // The prefab needs at least one child; that child's name carries the size and
                // sub-category parsed below.
                string nameForSize = slotPrefab.transform.GetChild(0).name;
                bool isSubCategoryD = (Utility.ParseSubCategoryFromString(nameForSize) == "D");
                // Sub-category D adds 0.48 to the reference length of each arm.
                float offsetForSubCategoryD = isSubCategoryD ? 0.48f : 0f;

                Vector3 parsedSize = Utility.ParseSizeFromString(nameForSize);
                _originSizes = new Vector3[(int)ESectionType.Count];
                // Each arm's reference length is the parsed size plus half the thickness across
                // it, e.g. a parsed x of 0.9 with thickness.x 0.1 and no D offset gives 0.95.
                _originSizes[(int)ESectionType.Length] = new Vector3(parsedSize.x + slotModel.thickness.x*0.5f + offsetForSubCategoryD, parsedSize.y, slotModel.thickness.y);
                _originSizes[(int)ESectionType.Width] = new Vector3(slotModel.thickness.x, parsedSize.y, parsedSize.z + slotModel.thickness.y*0.5f + offsetForSubCategoryD);
                _originSizes[(int)ESectionType.Joint] = new Vector3(slotModel.thickness.x, parsedSize.y, slotModel.thickness.y);

                InitResizeBehavior(slotModel);

                // Resize
                Resize(slotModel);
            }
        }

        /// <summary>
        /// Boxes rest on y 0 with the corner at the origin: the length arm spans x from 0 to
        /// size.x, the width arm spans z from 0 to size.z, and the joint box fills the overlap.
        /// </summary>
        private void CreateSlotMesh(Vector2 thickness, Vector3 size)
        {
            // Section for Length
            GameObject sectionLength = CreateSlotMesh("L_SlotMesh",
                new Vector3(size.x * 0.5f, size.y * 0.5f, 0),
                new Vector3(size.x, size.y, thickness.y));

            // Section for Width
            GameObject sectionWidth = CreateSlotMesh("L_SlotMesh2",
                new Vector3(0, size.y * 0.5f, size.z * 0.5f),
                new Vector3(thickness.x, size.y, size.z));

            // Section for Joint
            GameObject sectionJoint = CreateSlotMesh("L_SlotMeshJoint",
                new Vector3(0, size.y * 0.5f, 0),
                new Vector3(thickness.x, size.y, thickness.y));

            _slotMeshes = new GameObject[(int)ESectionType.Count];
            _slotMeshes[(int)ESectionType.Length] = sectionLength;
            _slotMeshes[(int)ESectionType.Width] = sectionWidth;
            _slotMeshes[(int)ESectionType.Joint] = sectionJoint;
        }

        protected override void InitResizeBehavior(ASlotModel slotModel)
        {
            SetSubCatCode(slotModel.subCatCode);
        }

        protected override void OnSetResizeBehavior()
        {
            GetResizeBehavior<LSlotResizeBehavior>().SetParameter(_slotMeshes, _originSizes);
        }

        public override void Resize(ASlotModel slotModel)
        {
            _slotResizeBehavior.DoResize(slotPrefab.transform, slotModel);
        }

        public GameObject[] GetSlotMeshes()
        {
            return _slotMeshes;
        }

        /// <summary>
        /// Code "D" picks LSlotTypeDResizeBehavior; any other code, null included, falls to
        /// LSlotResizeBehavior.
        /// </summary>
        public override void SetSubCatCode(string code)
        {
            switch (code)
            {
                case "D":
                    _slotResizeBehavior = SetResizeBehavior<LSlotTypeDResizeBehavior>();
                    break;

                default:
                    _slotResizeBehavior = SetResizeBehavior<LSlotResizeBehavior>();
                    break;
            }
        }
    }
}
