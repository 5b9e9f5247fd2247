/*
 * Base model holding a container's size, position and direction. Each property setter stores the
 * value and raises a named change event that carries it, while the constructor sets the fields
 * without raising any events. With MemberSerialization.OptOut, Json.NET serializes public members
 * unless they are marked to be ignored.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

namespace FENVALIX.House
{
    [JsonObject(MemberSerialization.OptOut)]
    public abstract class IHouseContainerModel : IModel
    {

        /// <summary>
        /// Controllers switch on these exact strings, so renaming one stops the handlers that match
        /// on it.
        /// </summary>
        public const string CONTAINER_SIZE_CHANGE_EVENT = "container_size_change_event";
        public const string CONTAINER_THICKNESS_CHANGE_EVENT = "container_thickness_change_event";
        public const string CONTAINER_POSITION_CHANGE_EVENT = "container_position_change_event";
        public const string CONTAINER_DIRECTION_CHANGE_EVENT = "container_direction_change_event";
        public const string CONTAINER_PARENT_CHANGE_EVENT = "container_parent_change_event";

        /// <summary>
        /// The private backing fields are not serialized under OptOut; the public properties below
        /// are.
        /// </summary>
        private Vector3 _size;
        private Vector3 _position;
        private Vector3 _direction;
        public IHouseContainerModel() { }

        public IHouseContainerModel(Guid guid, Vector3 size,
            Vector3 position, Vector3 direction)
            : base(guid)
        {
            _size = size;
            _position = position;
            _direction = direction;
        }

        public virtual Vector3 size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
                SendDataChanged(CONTAINER_SIZE_CHANGE_EVENT, value);
            }
        }

        public virtual Vector3 position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
                SendDataChanged(CONTAINER_POSITION_CHANGE_EVENT, value);
            }
        }

        public virtual Vector3 direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
                SendDataChanged(CONTAINER_DIRECTION_CHANGE_EVENT, value);
            }
        }

        public virtual void SetThickness(Guid parent, float thickness)
        {
            // Only the z component changes, and the event carries the thickness alone; no size
            // change event is raised.
            _size.z = thickness;
            SendDataChanged(CONTAINER_THICKNESS_CHANGE_EVENT, thickness);
        }

    }
}
