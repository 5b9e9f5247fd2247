/*
 * Model of the corner window. It adds the id of the point the two walls share and a thickness pair
 * with one entry per parent wall. The point id raises its change event only when its value
 * changes.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class LWindowModel : IOpeningModel
    {
        public const string POINT_CHANGE_EVENT = "lwindow_point_change_event";

        private Guid _pointGuid;
        private Vector2 _thickness = new Vector2(0.2f, 0.2f);

        public LWindowModel() { }

        public LWindowModel(Guid id, Vector3 size, Vector3 position, Vector3 direction, float heightToGround)
            : base(id, size, position, direction, heightToGround)
        {
        }

        public override string NAME
        {
            get { return "LWindow"; }
        }

        public override Type ControllerType
        {
            get { return typeof(LWindow); }
        }

        public Guid pointGuid
        {
            get { return _pointGuid; }
            set
            {
                if (_pointGuid != value)
                {
                    _pointGuid = value;
                    SendDataChanged(POINT_CHANGE_EVENT, value);
                }
            }
        }

        /// <summary>
        /// Only the first two parent ids are accepted. The thickness for parent 0 goes into entry 1
        /// (y) and the thickness for parent 1 into entry 0 (x). Example: with parentIdList [A, B],
        /// SetThickness(A, 0.24) turns the default into (0.2, 0.24). An unknown parent is ignored,
        /// and the event fires even when the value did not change.
        /// </summary>
        public override void SetThickness(Guid parent, float thickness)
        {
            int index = parentIdList.FindIndex(p => { return p == parent; });
            if (index < 0 || index >= 2)
            {
                return;
            }

            _thickness[index == 0 ? 1 : 0] = thickness;
            SendDataChanged(CONTAINER_THICKNESS_CHANGE_EVENT, _thickness);
        }
    }
}
