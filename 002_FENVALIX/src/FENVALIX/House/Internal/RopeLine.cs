/*
 * Declares a three-value control point mode enum and a parameterless curve-changed callback type.
 */
using UnityEngine;
namespace FENVALIX.House.Internal {
    public enum BezierControlPointMode { Free, Aligned, Mirrored }
    public delegate void OnCurveChanged ();

    
}
