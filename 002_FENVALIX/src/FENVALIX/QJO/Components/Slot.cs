/*
 * A selectable slot that is itself a SlotGroup, so it can hold candidate parts and also belong to
 * a parent by hash.
 */
using UnityEngine;

namespace FENVALIX.QJO.Components
{
    public class Slot : SlotGroup, IQJGroupable, IQJChildComponent
    {
        public Slot()
        {
        }

        /// <summary>
        /// Arguments are ignored; the slot gets SlotGroup's parameterless defaults.
        /// </summary>
        public Slot(Transform slotTransform, Part parentPart)
            : base()
        {
        }

        #region IQJObject
        public override string ComponentType { get { return "Slot"; } set { } }
        #endregion

        #region IQJChildComponent
        public int ParentHash { get; set; }
        #endregion

        //QJO Slot
        public string SlotId { get; set; }
    }
}
