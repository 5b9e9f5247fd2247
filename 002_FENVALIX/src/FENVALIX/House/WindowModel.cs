/*
 * Model for a window. It names itself Window and maps to the Window controller, and all other data
 * and events come from the opening base.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class WindowModel : IOpeningModel
    {
        public WindowModel() { }

        public WindowModel(Guid id, Vector3 size, Vector3 position, Vector3 direction, float heightToGround)
        : base(id, size, position, direction, heightToGround)
        {
        }

        public override string NAME
        {
            get { return "Window"; }
        }

        public override Type ControllerType
        {
            get { return typeof(Window); }
        }
    }
}
