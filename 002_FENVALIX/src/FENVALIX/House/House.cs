using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// The house in the scene: every controller by the guid of its model, and the root that holds
    /// their views. There is one house at a time; NewHouse empties it.
    /// </summary>
    public class House
    {
        private static House _instance;
        public static House instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new House();
                    _instance.NewHouse();
                }
                return _instance;
            }
        }

        public Dictionary<Guid, IController> controllers = new Dictionary<Guid, IController>();

        public GameObject root { get; private set; }

        public Guid houseId { get; private set; }

        public List<T> GetControllers<T>() where T : IController
        {
            return controllers.Values.OfType<T>().ToList();
        }

        /// <summary>
        /// Keeps the order of ids; ids without a controller of type T are skipped.
        /// </summary>
        public List<T> GetControllers<T>(IEnumerable<Guid> ids) where T : IController
        {
            List<T> result = new List<T>();
            foreach (Guid id in ids)
            {
                T controller = GetController<T>(id);
                if (controller != null)
                {
                    result.Add(controller);
                }
            }
            return result;
        }

        public T GetController<T>(Guid id) where T : IController
        {
            IController controller;
            if (controllers.TryGetValue(id, out controller))
            {
                return controller as T;
            }
            return null;
        }

        public void AddController(IController controller)
        {
            controllers.Add(controller.GetGuid(), controller);
        }

        public void RemoveController(Guid id)
        {
            controllers.Remove(id);
        }

        /// <summary>
        /// Destroys every controller and view of the current house and starts an empty one.
        /// </summary>
        public void NewHouse()
        {
            NewHouse(Guid.NewGuid());
        }

        public void NewHouse(Guid id)
        {
            foreach (IController controller in controllers.Values.ToList())
            {
                controller.Destroy();
            }
            controllers.Clear();
            PointModel.Clear();

            if (root != null)
            {
                UnityEngine.Object.Destroy(root);
            }
            root = new GameObject("House");
            houseId = id;
        }
    }
}
