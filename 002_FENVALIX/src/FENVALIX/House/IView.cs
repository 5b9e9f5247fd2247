using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Base of every house view: one GameObject per controller, built by Create, which hands the
    /// view its controller before Init so that Init may already reach it.
    /// </summary>
    public abstract class IView : MonoBehaviour
    {
        protected IController _controller;

        public event HouseEvents OnViewEvent;

        public static TView Create<TView>(IController controller, IModel model) where TView : IView
        {
            TView view = new GameObject(model.NAME).AddComponent<TView>();
            view._controller = controller;
            view.Init(model);
            return view;
        }

        protected virtual void Init(IModel model) { }

        public TController GetController<TController>() where TController : IController
        {
            return _controller as TController;
        }

        protected void SendViewEvent(string eventName, object args = null)
        {
            if (OnViewEvent != null)
            {
                OnViewEvent(eventName, args, this);
            }
        }

        public virtual void Destroy()
        {
            Destroy(gameObject);
        }
    }
}
