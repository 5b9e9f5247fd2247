using System;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Ceiling of one room: the room's inner outline at heightFromGround. Only the guid, the parent
    /// room id and the height are saved; roomModel is linked again when the house is loaded.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CeilingModel : IModel
    {
        public const string CEILING_REFRESH_EVENT = "ceiling_refresh_event";
        public const string CEILING_HEIGHT_CHANGE_EVENT = "ceiling_height_change_event";
        public const string CEILING_MATERIAL_CHANGE_EVENT = "ceiling_material_change_event";

        public CeilingModel() { }

        public override string NAME { get { return "Ceiling"; } }

        public override Type ControllerType { get { return typeof(Ceiling); } }

        public RoomModel roomModel { get; set; }

        private float _heightFromGround;
        [JsonProperty]
        public float heightFromGround
        {
            get { return _heightFromGround; }
            set
            {
                _heightFromGround = value;
                SendDataChanged(CEILING_HEIGHT_CHANGE_EVENT, value);
            }
        }

        private Material _currentMaterial;
        public Material currentMaterial
        {
            get { return _currentMaterial; }
            set
            {
                if (_currentMaterial != value)
                {
                    _currentMaterial = value;
                    SendDataChanged(CEILING_MATERIAL_CHANGE_EVENT, value);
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
            SendDataChanged(CEILING_REFRESH_EVENT, this);
        }
    }
}
