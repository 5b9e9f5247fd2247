/*
 * Data model for a bed. The constructors pass size, position and direction straight to the
 * container base, NAME reports "Bed", and ControllerType maps the model to the Bed controller.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class BedModel : IFurnitureModel
    {
        public BedModel() { }

        public BedModel(Guid guid, Vector3 size,
            Vector3 position, Vector3 direction)
            : base(guid, size, position, direction)
        { }

        public override string NAME
        {
            get
            {
                return "Bed";
            }
        }

        public override System.Type ControllerType
        {
            get
            {
                return typeof(Bed);
            }
        }
    }
}
