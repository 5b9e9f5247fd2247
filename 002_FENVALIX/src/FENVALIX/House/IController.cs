/*
 * Base for controllers that pair a model with a view and relay their events. Create builds a
 * subclass by reflection from a constructor taking the model, then calls Init to subscribe to the
 * model's data events and the view's view events. Delete notifies listeners, unregisters the
 * controller from House by model guid, and then calls Destroy, which unsubscribes and destroys the
 * view.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public abstract class IController
    {
        public const string ON_CONTROLLER_DELETED_EVENT = "on_controller_deleted_event";

        protected IModel _model;
        /// <summary>
        /// Not assigned here. A subclass must set it before the base Init runs, or the subscription
        /// in Init fails.
        /// </summary>
        protected IView _view;

        public event HouseEvents OnControllerEvent;

        protected IController(IModel model)
        {
            _model = model;
        }

        /// <summary>
        /// The "as" cast returns null if the created object is not a TController, and Create itself
        /// returns null on any failure.
        /// </summary>
        public static TController Create<TController>(IModel model) where TController : IController
        {
            return Create(typeof(TController), model) as TController;
        }

        /// <summary>
        /// Needs a public constructor with exactly one parameter that accepts the model. Any
        /// exception, including one thrown in Init, is logged with the type and model guid, and
        /// null is returned.
        /// </summary>
        public static IController Create(Type type, IModel model)
        {
            try
            {
                IController container = Activator.CreateInstance(type, new object[] { model }) as IController;
                container.Init();
                return container;
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("Controller creation error: {0}\n Type: {1}\n Guid: {2}\n", e.Message, type, model.guid);
            }

            return null;
        }

        protected virtual void Init()
        {
            _model.OnDataChanged += HandleDataEvent;
            _view.OnViewEvent += HandleViewEvent;
        }

        public virtual void Destroy()
        {
            _model.OnDataChanged -= HandleDataEvent;
            _view.OnViewEvent -= HandleViewEvent;
            _view.Destroy();
        }

        public virtual void Delete()
        {
            // The event fires before the controller is removed from House and torn down, so
            // listeners still see it intact.
            SendControllerEvent(ON_CONTROLLER_DELETED_EVENT, null, this);

            House.instance.RemoveController(_model.guid);
            Destroy();
        }

        public TModel GetModel<TModel>() where TModel : IModel
        {
            return _model as TModel;
        }

        public TView GetView<TView>() where TView : IView
        {
            return _view as TView;
        }

        /// <summary>
        /// The null check skips the call when no handler is attached; sender defaults to null
        /// unless passed.
        /// </summary>
        protected virtual void SendControllerEvent(string eventName, object args = null, object sender = null)
        {
            if (OnControllerEvent != null)
            {
                OnControllerEvent(eventName, args, sender);
            }
        }

        #region Helper

        /// <summary>
        /// Identity is the model guid, not the reference. other must be non-null because its model
        /// is read directly.
        /// </summary>
        public bool Equals(IController other)
        {
            return other.GetModel<IModel>().guid == _model.guid;
        }

        public Guid GetGuid()
        {
            return _model.guid;
        }

        #endregion Helper

        #region Receive Data

        protected abstract void HandleDataEvent(string eventName, object args, object sender);
        protected abstract void HandleViewEvent(string eventName, object args, object sender);

        #endregion Receive Data
    }
}
