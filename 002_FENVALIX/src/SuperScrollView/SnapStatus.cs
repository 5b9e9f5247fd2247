/*
 * Snap progress states, from no target (zero) through moving to finished.
 */
using UnityEngine;

namespace SuperScrollView
{
    public enum SnapStatus
    {
        NoTargetSet = 0,
        TargetHasSet,
        SnapMoving,
        SnapMoveFinish,
    }
}
