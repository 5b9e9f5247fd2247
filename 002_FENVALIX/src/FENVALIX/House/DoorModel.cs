/*
 * Data model for a door. The constructor forwards to IOpeningModel with a fixed 0 as the extra
 * last argument, and ControllerType maps the model to Door.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class DoorModel : IOpeningModel
    {
        public DoorModel() { }

        public DoorModel(Guid id, Vector3 size,
            Vector3 position, Vector3 direction)
            : base(id, size, position, direction, 0f)
        { }

        public override string NAME
        {
            get
            {
                return "Door";
            }
        }

        public override System.Type ControllerType
        {
            get
            {
                return typeof(Door);
            }
        }

    }
}
