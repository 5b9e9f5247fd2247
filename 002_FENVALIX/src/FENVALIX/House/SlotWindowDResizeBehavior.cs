/*
 * Resizes a type D window slot. The slot mesh is handled as in SlotResizeBehavior. Then each
 * active direct child whose name contains an underscore is scaled to the model's width and height
 * over the original size, with its depth taken from two fixed distances.
 */
using UnityEngine;

namespace FENVALIX.House
{

    public class SlotWindowDResizeBehavior : IResizeBehavior
    {
        const float piaoChuangOuterDistance = 0.34f;
        const float piaoChuangCenterDistance = 0.46f;
        public GameObject slotMeshObject;
        public Vector3 originalSize;

        public SlotWindowDResizeBehavior()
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
                slotMeshObject.transform.localPosition = new Vector3(0, slotModel.size.y * 0.5f, 0);
                slotMeshObject.transform.localScale = slotModel.size + new Vector3(0,0,0.005f);
                Mesh mesh = slotMeshObject.GetComponent<MeshFilter>().sharedMesh;
                DynamicPolygon.RecalculateMeshUV(ref mesh, slotModel.size);
            }
            ResizePrefab(transform, slotModel);
            return transform;
        }

        void ResizePrefab(Transform transform, SlotModel slotModel)
        {
            if (transform == null)
                return;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (!child.gameObject.activeInHierarchy)
                    continue;
                int number = child.name.LastIndexOf('_');
                if (number == -1)
                    continue;
                string resizeCode = child.name.Substring(number + 1);
                // Of the suffix, only F matters here: it keeps z at 1. Otherwise z is (0.46 -
                // size.z * 0.5) / 0.34, so depth 0.24 gives 1 and depth 0.2 gives about 1.06.
                float zScale = 1;
                if(!resizeCode.Contains("F"))
                {
                    float newDistance = piaoChuangCenterDistance - slotModel.size.z * 0.5f;
                    zScale = newDistance/piaoChuangOuterDistance;
                }
                float newXDistance = 0;
                // Every matching child gets the same scale; for example, size.x 1.8 over
                // originalSize.x 1.2 gives an x scale of 1.5.
                child.localScale = new Vector3((slotModel.size.x - newXDistance) / originalSize.x, slotModel.size.y / originalSize.y, zScale);
            }
        }
        #endregion
    }
}
