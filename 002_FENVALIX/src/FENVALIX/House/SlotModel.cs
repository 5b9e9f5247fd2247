/*
 * Holds the data for a plain rectangular slot and names HouseSlot as its controller. The full
 * constructor copies the base size into the origin size. The parameterless constructor leaves the
 * origin size for deserialization or the setter to fill.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.House
{
    [JsonObject(MemberSerialization.OptOut)]
    public class SlotModel : ASlotModel
    {
        private Vector3 _originSize;

        public SlotModel()
        {

        }

        public SlotModel(
            Guid guid, 
            string prefabName, 
            SizeRange length,
            SizeRange width,
            SizeRange height,
            string catCode = null,
            string subCatCode = null) : base(guid, prefabName, length, width, height, catCode, subCatCode)
        {
            _originSize = size;
        }

        public override string NAME { get { return "Slot"; } }
        public override Type ControllerType { get { return typeof(HouseSlot); } }

        public Vector3 orginSize
        {
            get { return _originSize; }
            set { _originSize = value; }
        }
    }
}
