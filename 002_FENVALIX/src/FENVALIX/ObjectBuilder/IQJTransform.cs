/*
 * Obsolete component storing local position, Euler rotation and scale as Vector3 values.
 */
using System;
using UnityEngine;

namespace FENVALIX.ObjectBuilder
{
    [Obsolete]
    public interface IQJTransform : IQJObject
    {
        Vector3 LocalPos { get; set; }
        Vector3 LocalEuler { get; set; }
        Vector3 LocalScale { get; set; }
    }
}
