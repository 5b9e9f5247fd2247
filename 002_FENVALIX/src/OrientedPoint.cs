/*
 * A position plus a rotation that maps points and directions between its local frame and world
 * space; WorldToLocal undoes LocalToWorld, and directions ignore the position.
 */
using UnityEngine;
public class OrientedPoint
{
    public Vector3 m_Position;
    public Quaternion m_Rotation;
    public OrientedPoint(Vector3 position , Quaternion rotation)
    {
        m_Position = position;
        m_Rotation = rotation;
    }
    public Vector3 LocalToWorld(Vector3 point)
    {
        return m_Position + m_Rotation * point;
    }
    public Vector3 WorldToLocal(Vector3 point)
    {
        return Quaternion.Inverse(m_Rotation) * (point - m_Position);
    }
    public Vector3 LocalToWorldDirection(Vector3 dir)
    {
        return m_Rotation * dir;
    }
}
