/*
 * Model for a wall hole. It adds only its name and the controller type, WallHole, built for it,
 * and keeps everything else from the opening base.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class WallHoleModel : IOpeningModel
    {
        public WallHoleModel() { }

        public WallHoleModel(Guid id, Vector3 size, Vector3 position, Vector3 direction, float heightToGround)
            : base(id, size, position, direction, heightToGround)
        {
        }

        public override string NAME
        {
            get { return "WallHole"; }
        }

        public override Type ControllerType
        {
            get { return typeof(WallHole); }
        }
    }
}
