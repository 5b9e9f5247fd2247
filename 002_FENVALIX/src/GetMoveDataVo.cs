/*
 * A camera view: position, rotation and a projection-style matrix.
 */
using UnityEngine;

public class GetMoveDataVo
{
    //视角属性
    public Vector3 pos;
    public Quaternion rot;
    public Matrix4x4 orthoon;
}
