using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Saves the house in the scene as version 3 JSON (HouseData) and builds a house from such JSON:
    /// points, walls, rooms with their floors and ceilings, then openings and furniture with their
    /// slots. Loading runs as a coroutine on the host and raises OnHouseLoad when done.
    /// </summary>
    public class HouseDataManager
    {
        public delegate void HouseLoad(HouseData houseData);

        private const string PREFAB_BUNDLE_PATH = "House/houseprefabs";

        private static HouseDataManager _instance;
        public static HouseDataManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HouseDataManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Bundle of the wall reference prefab and the slot prefabs (doors, windows...).
        /// </summary>
        public static AssetBundle prefabBundle { get; private set; }

        /// <summary>
        /// Areas are shown in square metres when true, in square feet otherwise.
        /// </summary>
        public static bool useMetricSystem = true;

        public event HouseLoad OnHouseLoad;

        /// <summary>
        /// Type names where the runtime type differs from the declared one, as Version2To3 writes
        /// them. Reading replaces members instead of filling the existing ones, so getters computed
        /// from the not yet linked points (midPoint...) are never read.
        /// </summary>
        private static JsonSerializerSettings SerializerSettings
        {
            get { return new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, ObjectCreationHandling = ObjectCreationHandling.Replace }; }
        }

        /// <summary>
        /// Opens the prefab bundle from StreamingAssets once.
        /// </summary>
        public void Initialize()
        {
            if (prefabBundle == null)
            {
                prefabBundle = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, PREFAB_BUNDLE_PATH));
            }
        }

        public string Serialize()
        {
            HouseData houseData = new HouseData();
            houseData.houseId = House.instance.houseId;
            houseData.pointModels = PointModel.GetAllPointList();
            foreach (IController controller in House.instance.controllers.Values)
            {
                houseData.objectList.Add(controller.GetModel<IModel>());
            }
            return JsonConvert.SerializeObject(houseData, Formatting.Indented, SerializerSettings);
        }

        /// <summary>
        /// Replaces the house in the scene by the one in json (version 3). onProgress gets a value
        /// from 0 to 1 and what is being built; onComplete and OnHouseLoad come after the last step.
        /// </summary>
        public void LoadIntoTheScene(MonoBehaviour host, string json, Action<float, string> onProgress = null, Action onComplete = null)
        {
            host.StartCoroutine(Load(json, onProgress, onComplete));
        }

        public void RemoveHouseFromScene(string houseGuid)
        {
            if (House.instance.houseId == Guid.Parse(houseGuid))
            {
                House.instance.NewHouse();
            }
        }

        private IEnumerator Load(string json, Action<float, string> onProgress, Action onComplete)
        {
            Initialize();
            HouseData houseData = JsonConvert.DeserializeObject<HouseData>(json, SerializerSettings);

            House house = House.instance;
            house.NewHouse(houseData.houseId);
            PointModel.AddRange(houseData.pointModels);

            // Walls first: rooms, floors and openings read the wall outlines and views.
            Progress(onProgress, 0f, "Loading walls");
            List<WallModel> wallModels = houseData.objectList.OfType<WallModel>().ToList();
            foreach (WallModel wallModel in wallModels)
            {
                wallModel.SetStartAndEndPoint(PointModel.GetPointModel(wallModel.startPointGuid), PointModel.GetPointModel(wallModel.endPointGuid), false);
            }
            foreach (PointModel pointModel in houseData.pointModels)
            {
                pointModel.RefreshConnectingWalls();
            }
            foreach (WallModel wallModel in wallModels)
            {
                AddToHouse(IController.Create<Wall>(wallModel));
            }
            yield return null;

            Progress(onProgress, 0.3f, "Loading rooms");
            foreach (RoomModel roomModel in houseData.objectList.OfType<RoomModel>())
            {
                roomModel.AddChildren(roomModel.pointRefList.Select(PointModel.GetPointModel).Where(p => p != null).ToList());
                roomModel.AddChildren(wallModels.Where(w => roomModel.wallRefList.Contains(w.guid)).ToList());

                FloorModel floorModel = houseData.objectList.OfType<FloorModel>().FirstOrDefault(f => f.guid == roomModel.floorRef);
                if (floorModel != null)
                {
                    LinkToRoom(floorModel, roomModel);
                    floorModel.roomModel = roomModel;
                    roomModel.AddChild<FloorModel>(floorModel);
                }
                CeilingModel ceilingModel = houseData.objectList.OfType<CeilingModel>().FirstOrDefault(c => c.guid == roomModel.ceilingRef);
                if (ceilingModel != null)
                {
                    LinkToRoom(ceilingModel, roomModel);
                    ceilingModel.roomModel = roomModel;
                    roomModel.AddChild<CeilingModel>(ceilingModel);
                }
                roomModel.Refresh();

                AddToHouse(IController.Create<Room>(roomModel));
                if (floorModel != null)
                {
                    AddToHouse(IController.Create<Floor>(floorModel));
                }
                if (ceilingModel != null)
                {
                    AddToHouse(IController.Create<Ceiling>(ceilingModel));
                }
            }
            yield return null;

            // Openings and furniture, each with the slot that names it as parent.
            Progress(onProgress, 0.6f, "Loading openings");
            List<ASlotModel> slotModels = houseData.objectList.OfType<ASlotModel>().ToList();
            foreach (IHouseContainerModel containerModel in houseData.objectList.OfType<IHouseContainerModel>())
            {
                IHouseContainer container = IController.Create(containerModel.ControllerType, containerModel) as IHouseContainer;
                AddToHouse(container);

                ASlotModel slotModel = slotModels.Find(s => s.parentIdList.Contains(containerModel.guid));
                if (slotModel != null)
                {
                    container.SetSlot(slotModel);
                    house.AddController(container.GetSlot<ASlotController>());
                }
            }
            yield return null;

            Progress(onProgress, 1f, "House loaded");
            if (onComplete != null)
            {
                onComplete();
            }
            if (OnHouseLoad != null)
            {
                OnHouseLoad(houseData);
            }
        }

        private static void LinkToRoom(IModel model, RoomModel roomModel)
        {
            if (!model.parentIdList.Contains(roomModel.guid))
            {
                model.parentIdList.Add(roomModel.guid);
            }
        }

        private static void AddToHouse(IController controller)
        {
            House.instance.AddController(controller);
            controller.GetView<IView>().transform.SetParent(House.instance.root.transform);
        }

        private static void Progress(Action<float, string> onProgress, float progress, string step)
        {
            if (onProgress != null)
            {
                onProgress(progress, step);
            }
        }
    }
}
