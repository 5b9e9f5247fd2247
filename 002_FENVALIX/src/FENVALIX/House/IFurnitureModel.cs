/*
 * Abstract base for furniture models that passes guid, size, position and direction straight to
 * IHouseContainerModel.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;


namespace FENVALIX.House
{
    public abstract class IFurnitureModel : IHouseContainerModel
    {
        public IFurnitureModel() { }

        public IFurnitureModel(Guid guid, Vector3 size,
            Vector3 position, Vector3 direction)
            : base(guid, size, position, direction)
        {
        }
    }
}
