/*
 * Shared model for wall openings: it adds a height above the ground to the base container data and
 * keeps the y of the position equal to that height.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public abstract class IOpeningModel : IHouseContainerModel
    {
        public const string OPENING_HEIGHT_TO_GROUND_CHANGE_EVENT = "opening_height_to_ground_change_event";

        private float _heightFromGround;

        public IOpeningModel() { }

        public IOpeningModel(Guid guid, Vector3 size, Vector3 position, Vector3 direction, float heightToGround) : base(guid, size, position, direction)
        {
            _heightFromGround = heightToGround;
        }

        public float heightFromGround 
        {
            get { return _heightFromGround; }
            set
            {
                // Only a real change takes effect: the value is stored, the y of the position is
                // moved to it with x and z kept, and only after that is the height event raised.
                if (_heightFromGround != value)
                {
                    _heightFromGround = value;

                    position = new Vector3(position.x, _heightFromGround, position.z);
                    SendDataChanged(OPENING_HEIGHT_TO_GROUND_CHANGE_EVENT, value);
                }
            }
        }
    }
}
