/*
 * Base controller for placed house objects that each own one slot controller. SetSlot creates the
 * slot on first use and parents its view under the container's view; later calls update the
 * existing slot. Both paths copy the slot size into the container model. Subclasses choose the
 * slot type through CreateSlot.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

namespace FENVALIX.House
{
    /// <summary>
    /// IHouseContainer不创建带有模型的View
    /// </summary>
    public abstract class IHouseContainer : IController
    {
        protected ASlotController _slot; //slot用来创建seek用的碰撞器

        protected IHouseContainer(IHouseContainerModel model)
            : base(model)
        {
        }

        public virtual void SetSlot(ASlotModel slotModel)
        {
            if(_slot == null)
            {
                // Checked so that the container's guid appears only once, even if the slot model
                // already lists it.
                if (!slotModel.parentIdList.Contains(_model.guid))
                {
                    slotModel.parentIdList.Add(_model.guid);
                }
                _slot = CreateSlot(slotModel);
                _slot.GetView<ASlotView>().transform.SetParent(GetView<IHouseContainerView>().transform);
                // A zero local offset and identity rotation make the slot follow the container
                // exactly.
                _slot.GetView<ASlotView>().transform.localPosition = Vector3.zero;
                _slot.GetView<ASlotView>().transform.localRotation = Quaternion.identity;
            }
            else
            {
                _slot.UpdateModel(slotModel);
            }

            IHouseContainerModel containerModel = GetModel<IHouseContainerModel>();
            // The size setter raises CONTAINER_SIZE_CHANGE_EVENT with the slot's size.
            containerModel.size = slotModel.size;
        }

        protected abstract ASlotController CreateSlot(ASlotModel slotModel);

        public override void Delete()
        {
            // Requires SetSlot to have run; the slot is deleted before the container itself.
            _slot.Delete();
            base.Delete();
        }

        public TController GetSlot<TController>()
            where TController: ASlotController
        {
            return _slot as TController;
        }

        public void SetSlotVisibility(bool visibility)
        {
            GetSlot<ASlotController>().GetView<ASlotView>().slotPrefab.SetActive(visibility);
        }
    }
}
