/*
 * Holds the data for an L-shaped slot: a thickness pair stored in whole millimetres, plus two
 * origin sizes in metres, one for the length arm and one for the width arm. Setting thickness
 * raises SLOT_THICKNESS_CHANGE_EVENT with the model itself as args. LSlotController is named as
 * its controller.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.House
{
    [JsonObject(MemberSerialization.OptOut)]
    public class LSlotModel : ASlotModel
    {
        public const string SLOT_THICKNESS_CHANGE_EVENT = "slot_thickness_change_event";

        private Vector2Int _thickness;
        private Vector3 _originSize;
        private Vector3 _originSizeL;

        public LSlotModel()
        {
            
        }

        public LSlotModel(Guid guid, string prefabName, Vector2Int thickness, SizeRange length, SizeRange width, SizeRange height, string catCode = null, string subCatCode = null) : base(guid, prefabName, length, width, height, catCode, subCatCode)
        {
            // In milimeter
            _thickness = thickness;
            // Length-arm box: length on x, height on y, and thickness.y as depth, e.g. 1200, 2100
            // and (100, 150) become (1200, 2100, 150) scaled by MM_TO_METER.
            _originSize = new Vector3(length.value, height.value, thickness.y) * Utility.MM_TO_METER;

            // Width-arm box: thickness.x across x, height on y, and width along z.
            _originSizeL = new Vector3(thickness.x, height.value, width.value) * Utility.MM_TO_METER;
        }

        public override string NAME { get { return "LSlot"; } }
        public override Type ControllerType { get { return typeof(LSlotController); } }

        /// <summary>
        /// Thickness in meter
        /// </summary>
        public Vector2 thickness
        {
            get
            {
                return new Vector2(_thickness.x, _thickness.y) * Utility.MM_TO_METER;
            }
            set
            {
                // Takes metres and stores them rounded to whole millimetres, e.g. 0.1004 becomes
                // 100.
                _thickness = new Vector2Int(Mathf.RoundToInt(value.x * 1000), Mathf.RoundToInt(value.y * 1000));
                SendDataChanged(SLOT_THICKNESS_CHANGE_EVENT, this);
            }
        }

        public Vector3 orginSize
        {
            get { return _originSize; }
            set { _originSize = value; }
        }

        public Vector3 orginSizeL
        {
            get { return _originSizeL; }
            set { _originSizeL = value; }
        }
    }
}
