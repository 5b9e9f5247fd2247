/*
 * Resizes a flat slot from a SlotModel. The generated slot mesh is stretched to the model's size,
 * and the prefab root is scaled by the model's size over the original size set through
 * SetParameter.
 */
using UnityEngine;

namespace FENVALIX.House
{

    public class SlotResizeBehavior : IResizeBehavior
    {
        public GameObject slotMeshObject;
        public Vector3 originalSize;

        public SlotResizeBehavior()
        {
        }

        public void SetParameter(GameObject slotMesh, Vector3 originSize)
        {
            this.slotMeshObject = slotMesh;
            this.originalSize = originSize;
        }

        #region IMPLMENT IResizeBehavoir

        public object DoResize(Transform transform, object param = null)
        {
            SlotModel slotModel = param as SlotModel;
            if (slotModel == null)
                return transform;
            if(slotMeshObject != null)
            {
                // The mesh is raised by half its height and made 0.005 deeper than the slot, while
                // its UVs follow the unpadded size.
                slotMeshObject.transform.localPosition = new Vector3(0, slotModel.size.y * 0.5f, 0);
                slotMeshObject.transform.localScale = slotModel.size + new Vector3(0,0,0.005f);
                Mesh mesh = slotMeshObject.GetComponent<MeshFilter>().sharedMesh;
                DynamicPolygon.RecalculateMeshUV(ref mesh, slotModel.size);
            }
            if(transform != null)
            {
                // A zero original depth leaves z at 1 instead of dividing by zero. For example,
                // size (1.2, 2.1, 0.24) over original (0.6, 2.1, 0) gives a scale of (2, 1, 1).
                var zScale = Mathf.Approximately(originalSize.z, 0f) ? 1f : slotModel.size.z / originalSize.z;
                transform.transform.localScale = new Vector3(slotModel.size.x / originalSize.x, slotModel.size.y / originalSize.y, zScale);
            }
            return transform;
        }
        #endregion
    }
}
