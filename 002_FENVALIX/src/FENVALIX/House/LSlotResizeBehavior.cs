/*
 * Resizes an L-shaped slot from an LSlotModel. DoResize stretches up to three generated meshes
 * (the length arm, the width arm and the joint) to the model's size and thickness, then rescales
 * the prefab's active direct children. SetParameter must first supply the meshes and the three
 * original child sizes. Each child picks one of the virtual Set methods from the letters after the
 * last underscore in its name.
 */
using UnityEngine;

namespace FENVALIX.House
{
    public class LSlotResizeBehavior : IResizeBehavior
    {
        GameObject[] slotMeshes;
        Vector3[] originSizes;
        Vector3[] pivotOffsets;

        public LSlotResizeBehavior()
        {
            // Each entry is the fraction of its mesh's size used as that mesh's local position, so
            // meshes 0 and 1 are shifted by half their size on two axes and the joint only on y.
            pivotOffsets = new Vector3[]{
                new Vector3(0.5f, 0.5f, 0),
                new Vector3(0, 0.5f, 0.5f),
                new Vector3(0, 0.5f, 0)
            };
        }

        public void SetParameter(GameObject[] slotMeshes, Vector3[] originSizes)
        {
            this.slotMeshes = slotMeshes;
            this.originSizes = originSizes;
        }

        public object DoResize(Transform transform, object param = null)
        {
            LSlotModel slotModel = param as LSlotModel;
            if (slotModel == null)
                return transform;
            // Each mesh is made 0.05 thicker than the model on the thickness axes it spans. For
            // example, size (2, 2.5, _) with thickness.y 0.24 gives mesh 0 a scale of (2, 2.5,
            // 0.29) and a position of (1, 1.25, 0).
            float distance = 0.05f;
            Vector3[] sizes = new Vector3[3];
            sizes[0] = new Vector3(slotModel.size.x, slotModel.size.y, slotModel.thickness.y + distance);
            sizes[1] = new Vector3(slotModel.thickness.x + distance, slotModel.size.y, slotModel.size.z);
            sizes[2] = new Vector3(slotModel.thickness.x + distance, slotModel.size.y, slotModel.thickness.y + distance);
            if (slotMeshes != null)
            {
                // sizes and pivotOffsets hold three entries, so slotMeshes may hold at most three,
                // and each needs a MeshFilter. The UVs are rebuilt from the new size because only
                // the scale changed.
                for (int i = 0; i < slotMeshes.Length; i++)
                {
                    slotMeshes[i].transform.localPosition = new Vector3(sizes[i].x * pivotOffsets[i].x, sizes[i].y * pivotOffsets[i].y, sizes[i].z * pivotOffsets[i].z);
                    slotMeshes[i].transform.localScale = sizes[i];
                    Mesh mesh = slotMeshes[i].GetComponent<MeshFilter>().sharedMesh;
                    DynamicPolygon.RecalculateMeshUV(ref mesh, sizes[i]);
                }
            }

            ResizePrefab(transform, slotModel);
            return transform;
        }

        void ResizePrefab(Transform transform, LSlotModel slotModel)
        {
            if (transform == null)
                return;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (!child.gameObject.activeInHierarchy)
                    continue;
                // Inactive children and children with no underscore in their name are left
                // unscaled.
                int number = child.name.LastIndexOf('_');
                if (number == -1)
                    continue;
                string resizeCode = child.name.Substring(number + 1);
                // L is tested before W and J, so a code holding several of these letters takes the
                // first match.
                if (resizeCode.Contains("L"))
                {
                    SetLength(slotModel, child, originSizes[0], resizeCode);
                }
                else if (resizeCode.Contains("W"))
                {
                    SetWidth(slotModel, child, originSizes[1], resizeCode);
                }
                else if (resizeCode.Contains("J"))
                {
                    SetJointSize(slotModel, child, originSizes[2], resizeCode);
                }
            }
        }


        protected virtual void SetLength(LSlotModel slotModel, Transform child, Vector3 originSize, string resizeCode)
        {
            // An F in the code keeps the thickness axis at its prefab scale. Otherwise thickness.y
            // 0.12 over originSize.z 0.24, for example, gives 0.5.
            float zScale = 1;
            if(!resizeCode.Contains("F"))
                zScale = slotModel.thickness.y / originSize.z;
            child.localScale = new Vector3(slotModel.size.x / originSize.x, slotModel.size.y / originSize.y, zScale);
        }

        protected virtual void SetWidth(LSlotModel slotModel, Transform child, Vector3 originSize, string resizeCode)
        {
            float xScale = 1;
            if(!resizeCode.Contains("F"))
                xScale = slotModel.thickness.x / originSizes[1].x;
            child.localScale = new Vector3(xScale, slotModel.size.y / originSize.y, slotModel.size.z / originSize.z);
        }

        protected virtual void SetJointSize(LSlotModel slotModel, Transform child, Vector3 originSize, string resizeCode)
        {
            float xScale = resizeCode.Contains("F") ? 1 : slotModel.thickness.x / originSize.x;
            float zScale = resizeCode.Contains("F") ? 1 : slotModel.thickness.y / originSize.z;
            child.localScale = new Vector3(xScale, slotModel.size.y / originSize.y,zScale);
        }

    }
}
