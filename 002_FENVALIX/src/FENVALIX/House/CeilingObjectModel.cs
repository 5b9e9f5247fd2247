/*
 * Data model for ceiling objects. It adds nothing to IFurnitureModel beyond the "CeilingObject"
 * name and a ControllerType that ties this model to the CeilingObject controller.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class CeilingObjectModel : IFurnitureModel
    {
        public CeilingObjectModel() { }

        public CeilingObjectModel(Guid guid, Vector3 size,
            Vector3 position, Vector3 direction)
            : base(guid, size, position, direction)
        { }

        public override string NAME
        {
            get
            {
                return "CeilingObject";
            }
        }

        public override System.Type ControllerType
        {
            get
            {
                return typeof(CeilingObject);
            }
        }
    }
}
