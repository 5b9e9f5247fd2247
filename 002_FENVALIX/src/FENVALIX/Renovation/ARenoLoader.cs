/*
 * Base class for loaders that apply one renovation object to the house. GetNewInstance picks the
 * subclass from the object's runtime type, creates a GameObject named after it, and seeds a
 * RenoOpStatus. Execute puts the loader on the status and runs the subclass's Do. Subclasses
 * report back through the three Handle methods, which update the status and raise onStatusChanged.
 * Completion and error also dispose the loader, which destroys its GameObject.
 */
using FENVALIX.House;
using FENVALIX.Renovation.Models;
using FENVALIX.Renovation.Utility;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace FENVALIX.Renovation
{
    public abstract class ARenoLoader : MonoBehaviour, IDisposable
    {
        /// <summary>
        /// Any other ARenoObject subtype yields null, so callers must check the result before
        /// calling Execute.
        /// </summary>
        public static ARenoLoader GetNewInstance(RenoData context, ARenoObject renoObj)
        {
            ARenoLoader loader = null;

            if (renoObj is SlotRenoObject)
            {
                loader = new GameObject("RenoSlot-" + renoObj.id.ToString()).AddComponent<RenoSlotLoader>();
            }
            else if (renoObj is FloorRenoObject)
            {
                loader = new GameObject("RenoFloor-" + renoObj.id.ToString()).AddComponent<RenoFloorLoader>();
            }
            else if (renoObj is WallRenoObject)
            {
                loader = new GameObject("RenoWall-" + renoObj.id.ToString()).AddComponent<RenoWallLoader>();
            }
            else if (renoObj is CeilingRenoObject)
            {
                loader = new GameObject("RenoCeil-" + renoObj.id.ToString()).AddComponent<RenoCeilingLoader>();
            }

            if (loader != null)
            {
                loader.status = new RenoOpStatus() { context = context, renoObj = renoObj };
            }

            return loader;
        }

        public event Action<RenoOpStatus> onStatusChanged;

        /// <summary>
        /// Read from the singleton on every access rather than cached.
        /// </summary>
        protected House.House house { get { return House.House.instance; } }

        /// <summary>
        /// Only RenoSlotLoader sets this, while it looks up the slot transform.
        /// </summary>
        protected IView view;
        public RenoOpStatus status;

        public RenoOpStatus Execute()
        {
            status.loader = this;
            Do();
            return status;
        }

        protected abstract void Do();

        #region Status

        /// <summary>
        /// Subscribers are cleared first, so no later handler can notify anyone. The check this ==
        /// null uses Unity's comparison, which is true once the component has been destroyed, so a
        /// repeated Dispose returns early.
        /// </summary>
        public virtual void Dispose()
        {
            onStatusChanged = null;
            if (this == null || object.ReferenceEquals(this, null) || object.ReferenceEquals(gameObject, null)) {
                return;
            }
 
            Destroy(gameObject);
        }

        /// <summary>
        /// A value of 1 or more is not forwarded. The final 1 comes only from HandleComplete or
        /// HandleError.
        /// </summary>
        protected virtual void HandleProgress(string id, float progress)
        {
            if (progress < 1)
            {
                status.progress = progress;
                if (onStatusChanged != null)
                {
                    onStatusChanged(status);
                }
            }
        }

        protected virtual void HandleComplete(string id, UnityEngine.Object result)
        {
            // isDone is set after the listeners run, so inside onStatusChanged it is still false;
            // progress 1 marks the end there. Dispose then drops every subscriber.
            status.progress = 1;
            status.result = result;
            if (onStatusChanged != null)
            {
                onStatusChanged(status);
            }
            status.isDone = true;
            Dispose();
        }

        protected virtual void HandleError(string id, string error)
        {
            // Same order as completion. The error is recorded and result keeps whatever it held
            // before.
            status.progress = 1;
            status.error = error;
            if (onStatusChanged != null)
            {
                onStatusChanged(status);
            }
            status.isDone = true;
            Dispose();
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Requires at least one parent id; the products list is not checked here.
        /// </summary>
        protected bool IsRenoObjValid()
        {
            return status.renoObj != null && status.renoObj.parentIds.Count > 0;
        }

        /// <summary>
        /// Only the first parent id is used. Callers must have passed IsRenoObjValid, or indexing
        /// parentIds throws.
        /// </summary>
        protected T GetHouseModel<T>() where T : IModel
        {
            var firstParentId = status.renoObj.parentIds[0];
            var controller = house.GetController<IController>(firstParentId);
            return controller.GetModel<T>();
        }
        #endregion
    }
}
