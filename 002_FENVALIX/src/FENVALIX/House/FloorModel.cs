using System;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Floor of one room. Its outline is the room's inner outline, so only the guid and the parent
    /// room id are saved; roomModel is linked again when the house is loaded.
    /// </summary>
    public class FloorModel : IModel
    {
        public const string FLOOR_REFRESH_EVENT = "floor_refresh_event";
        public const string FLOOR_MATERIAL_CHANGE_EVENT = "floor_material_change_event";

        public FloorModel() { }

        public override string NAME { get { return "Floor"; } }

        public override Type ControllerType { get { return typeof(Floor); } }

        [JsonIgnore]
        public RoomModel roomModel { get; set; }

        private Material _currentMaterial;
        [JsonIgnore]
        public Material currentMaterial
        {
            get { return _currentMaterial; }
            set
            {
                if (_currentMaterial != value)
                {
                    _currentMaterial = value;
                    SendDataChanged(FLOOR_MATERIAL_CHANGE_EVENT, value);
                }
            }
        }

        public void ResetMaterial()
        {
            currentMaterial = HouseConstant.DEFAULT_MATERIAL;
        }

        /// <summary>
        /// Called by the room after its outline changed.
        /// </summary>
        public void Refresh()
        {
            SendDataChanged(FLOOR_REFRESH_EVENT, this);
        }
    }
}
