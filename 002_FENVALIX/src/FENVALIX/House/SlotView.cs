/*
 * Builds the view for a plain slot. It loads the prefab, builds one box mesh of the model size
 * standing on y 0, and picks a resize behaviour, using the window D variant only for category CK
 * with sub-category D. Resize lets that behaviour fit the prefab and then forces a negative x or z
 * scale for mirroring.
 */
using UnityEngine;

namespace FENVALIX.House
{
    public class SlotView : ASlotView
    {
        private GameObject _slotMeshObj;
        private Vector3 _originSize;

        protected override void Init(IModel model)
        {
            base.Init(model);

            SlotModel slotModel = model as SlotModel;
            if (slotModel != null)
            {
                // Read once here; later changes to the model's orginSize do not reach _originSize.
                _originSize = slotModel.orginSize;

                // Load Prefab first
                LoadPrefab(slotModel.prefabName);

                CreateSlotMesh(slotModel.size);

                InitResizeBehavior(slotModel);

                // Resize
                Resize(slotModel);
            }
        }

        private void CreateSlotMesh(Vector3 size)
        {
            _slotMeshObj = CreateSlotMesh("SlotMesh", 
                new Vector3(0, size.y * 0.5f, 0), 
                size);
        }

        protected override void InitResizeBehavior(ASlotModel slotModel)
        {
            if (slotModel.catCode == "CK" && slotModel.subCatCode == "D")
            {
                _slotResizeBehavior = SetResizeBehavior<SlotWindowDResizeBehavior>();
            }
            else
            {
                _slotResizeBehavior = SetResizeBehavior<SlotResizeBehavior>();
            }
        }

        protected override void OnSetResizeBehavior()
        {
            ASlotModel slotModel = GetController<ASlotController>().GetModel<ASlotModel>();
            if (slotModel.catCode == "CK" && slotModel.subCatCode == "D")
            {
                // Uses the same CK/D test as InitResizeBehavior, so the behaviour type fetched
                // here matches the one that was set.
                GetResizeBehavior<SlotWindowDResizeBehavior>().SetParameter(_slotMeshObj, _originSize);
            }
            else
            {
                GetResizeBehavior<SlotResizeBehavior>().SetParameter(_slotMeshObj, _originSize);
            }
        }

        public override void Resize(ASlotModel slotModel)
        {
            // A missing prefab yields a null transform, which DoResize still receives and which
            // skips mirroring.
            Transform prefabTransform = slotPrefab == null ? null : slotPrefab.transform;
            _slotResizeBehavior.DoResize(prefabTransform, slotModel);

            // Mirroring
            if (prefabTransform != null)
            {
                if (slotModel.isMirrorHorizontally || slotModel.isMirrorVertically)
                {
                    var scale = prefabTransform.localScale;
                    if (slotModel.isMirrorHorizontally)
                    {
                        // Taking Abs before negating makes repeated resizes keep x negative
                        // instead of flipping it back.
                        scale.x = -Mathf.Abs(scale.x);
                    }
                    if (slotModel.isMirrorVertically)
                    {
                        scale.z = -Mathf.Abs(scale.z);
                    }
                    prefabTransform.localScale = scale;
                }
            }
        }

        public GameObject GetSlotMesh()
        {
            return _slotMeshObj;
        }

        /// <summary>
        /// Left empty because plain slots choose their behaviour from the model codes in
        /// InitResizeBehavior.
        /// </summary>
        public override void SetSubCatCode(string code)
        {
        }
    }
}
