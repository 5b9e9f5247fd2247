using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FENVALIX.House;
using FENVALIX.Renovation.Models;
using FENVALIX.Renovation.Utility;
using FENVALIX.Renovation.Temporary;

namespace FENVALIX.Renovation
{
    /// <summary>
    /// Singleton that turns a RenoData into loaders, runs at most three of them at once, and
    /// reports start, progress, error and completion through the events below.
    /// </summary>
    public class RenoManager
    {
        public event Action<House.House, RenoData> onStarted; // Invoked when RenoManager Start to apply reno onto house
        public event Action<House.House, RenoData> onComplete; // Invoked when RenoManager completes applying reno
        public event Action<House.House, float> onProgress; // Invoked whenever loaders progress updates (whether there is progress change or not)
        public event Action<House.House, string> onError; // Invoked when houseobject loaders fails to load object

        private static RenoManager _instance = null;
        private static object lockObj = new object();

        private Queue<ARenoLoader> loaders = new Queue<ARenoLoader>();
        /// <summary>
        /// Divisor for the combined progress, e.g. 4 loaders each at 0.5 give 2 / 4 = 0.5.
        /// </summary>
        private int count = 0; // Number of ops created from renovation creation.
        private House.House house = null; // House instance for reno to apply
        private RenoData reno = null; // The applying data for the loaders
        /// <summary>
        /// Keyed by RenoOpStatus.id. Created with every RenoManager, including one built with the
        /// public constructor.
        /// </summary>
        private Dictionary<int, RenoOpStatus> ops = new Dictionary<int, RenoOpStatus>(); // List of loaders in the process currently processing
        private HashSet<int> runOpIds = new HashSet<int>(); // Ids of the ops started by the current run
        private float lastStatusUpdateTime = 0f; // Last time since the status of the loaders process has been updated
        private bool isRunning = false; // Whether there is any active process running
        /// <summary>
        /// Seconds. Progress events from StatusChangedHandler are throttled to one per interval,
        /// apart from the event raised when a loader reaches full progress.
        /// </summary>
        private const float STATUS_INTERVAL = 0.5f; // Max wait time for status update
        public RenoOpStatus status;
        public RenoManager() { }

        /// <summary>
        /// Creates the shared instance lazily under a lock, so concurrent first calls get the same
        /// object together with its ops dictionary.
        /// </summary>
        public static RenoManager Instance
        {
            get
            {
                lock (lockObj)
                {
                    if (_instance == null)
                    {
                        _instance = new RenoManager();
                        _instance.ops = new Dictionary<int, RenoOpStatus>();
                    }

                    return _instance;
                }
            }
        }

        public House.House GetHouseData()
        {
            return house;
        }

        /// <summary>
        /// On first use this builds default data from the current house, so the house must already
        /// be set.
        /// </summary>
        public RenoData GetRenoData()
        {
            if (reno == null)
            {
                reno = GenerateDefaultData();
            }
            return reno;
        }

        /// <summary>
        /// Replaces any current reno data with an empty set for the given house.
        /// </summary>
        public void CreateRenoData(House.House house)
        {
            this.reno = new RenoData(house.houseId);
        }

        /// <summary>
        /// The house is set before the defaults are generated because GenerateDefaultData reads
        /// house.houseId and its controllers.
        /// </summary>
        public RenoOpStatus ApplyDefault(House.House house)
        {
            if (isRunning)
            {
                throw new System.InvalidOperationException("Existing operation is running...");
            }

            this.house = house;
            this.reno = GenerateDefaultData();
            return Apply(house, this.reno);
        }

        /// <summary>
        /// Throws while a run is active. It clears the waiting queue but not ops, so statuses from
        /// earlier runs stay there until Unapply.
        /// </summary>
        public RenoOpStatus Apply(House.House house, RenoData reno)
        {
            if (isRunning)
            {
                throw new System.InvalidOperationException("Existing operation is running...");
            }
            
            this.loaders.Clear();
            this.count = 0;
            this.runOpIds.Clear();

            this.house = house;
            this.reno = reno;
            this.status = new RenoOpStatus() { context = reno };

            // Must come after status is created, because TriggerStarted writes into it. It also
            // sets isRunning.
            TriggerStarted(); // Invoke event - Start

            // Generate the loaders
            foreach (ARenoObject element in reno.objectList)
            {
                // Elements with no loader are skipped and do not count toward count.
                var loader = ARenoLoader.GetNewInstance(reno, element);
                if (loader != null)
                {
                    loaders.Enqueue(loader); // Add the loader to the waiting list
                    count++;
                }
            }

            // Invoke complete event with no progress if there are no loaders generated
            if (loaders.Count < 1)
            {
                // With no loaders, listeners get onStarted and then onComplete within this same
                // call.
                TriggerComplete(); // Invoke event - Complete
            }
            else
            {
                // Starts up to three loaders now. Each remaining loader is started when a running
                // one reaches full progress in StatusChangedHandler.
                for (int i = 0; i < Mathf.Min(3, count); i++)
                {
                    if (loaders.Count < 1)
                    {
                        break;
                    }
                    var loader = loaders.Dequeue(); // Set the starting number of queue be 3
                    var status = loader.Execute();
                    // The handler is subscribed after Execute, so status changes raised inside
                    // Execute are not seen here.
                    loader.onStatusChanged += StatusChangedHandler;
                    // Dictionary.Add throws on a duplicate id, and ids are random ints.
                    ops.Add(status.id, status); // Add to the processing list
                    runOpIds.Add(status.id);
                }
            }
            return this.status;
        }

        /// <summary>
        /// Reverts the effects of the stored ops. Slots get their house prefab shown again, and
        /// surfaces have their result cleared, which sends them back to their default material.
        /// </summary>
        public void Unapply()
        {
            if (isRunning)
            {
                throw new System.InvalidOperationException("Existing operation is running...");
            }

            foreach (var op in ops.Values)
            {
                try
                {
                    // For slot ops, the first parent id is the slot guid. An empty list yields the
                    // default Guid.
                    var slotId = op.renoObj.parentIds.FirstOrDefault();
                    if (op.renoObj is FENVALIX.Renovation.Models.SlotRenoObject)
                    {
                        RenoSceneHelper.ToggleSlotPrefabOnOff(true, house, slotId);
                    }
                    else
                    {
                        op.result = null;
                        RenoSceneHelper.ApplyMaterialToSurface(house, op);
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure on one op is logged, and the remaining ops are still reverted and
                    // disposed.
                    Debug.LogException(ex);
                }

                op.Dispose();
            }

            ops.Clear();
            runOpIds.Clear();
        }

        /// <summary>
        /// Order is slots, floors, ceilings, then walls. Each wall can add up to two entries, front
        /// and back. Helpers return null where no default exists, and those entries are left out.
        /// </summary>
        private RenoData GenerateDefaultData()
        {
            var renoData = new RenoData(house.houseId);

            List<ASlotController> slots = house.GetControllers<ASlotController>();
            foreach (ASlotController slot in slots)
            {
                var slotRenoObj = RenoObjectsHelper.GenerateNewRenoObjFrom(slot);
                if(slotRenoObj != null)
                {
                    renoData.objectList.Add(slotRenoObj);
                }
            }

            List<Floor> floors = house.GetControllers<Floor>();
            foreach (Floor floor in floors)
            {
                FloorRenoObject floorRenoObj = RenoObjectsHelper.GenerateNewRenoObjFrom(floor);
                if(floorRenoObj != null)
                {
                    renoData.objectList.Add(floorRenoObj);
                }
            }

            List<Ceiling> ceilings = house.GetControllers<Ceiling>();
            foreach (Ceiling ceiling in ceilings)
            {
                CeilingRenoObject ceilingRenoObj = RenoObjectsHelper.GenerateNewRenoObjFrom(ceiling);
                if(ceilingRenoObj != null)
                {
                    renoData.objectList.Add(ceilingRenoObj);
                }
            }

            List<Wall> walls = house.GetControllers<Wall>();
            foreach (Wall wall in walls)
            {
                WallRenoObject[] wallRenoObjs = RenoObjectsHelper.GenerateNewRenoObjFrom(wall);
                if(wallRenoObjs[0] != null)
                {
                    renoData.objectList.Add(wallRenoObjs[0]);
                }
                if(wallRenoObjs[1] != null)
                {
                    renoData.objectList.Add(wallRenoObjs[1]);
                }
            }

            return renoData;
        }

        /// <summary>
        /// Called by each running loader. Progress is the sum over started ops divided by count, so
        /// unstarted loaders count as zero. For example, count 5 with ops at 1, 0.5 and 0 gives 1.5
        /// / 5 = 0.3.
        /// </summary>
        private void StatusChangedHandler(RenoOpStatus loaderStatus)
        {
            // Combine the progress of all the loaders
            float progress = runOpIds.Sum(id => ops[id].progress);

            // Handle loaderStatus error & progress first
            if (!loaderStatus.isDone) // if loader done, then this statuschanged is caused by an invocation of the event
            {
                if (!string.IsNullOrEmpty(loaderStatus.error))
                {
                    this.status.progress = progress / count;
                    TriggerError(loaderStatus.error); // Invoke event - Error
                }


                // A loader reaching 1 frees one of the three concurrent places, so the next
                // waiting loader is started here.
                if (loaderStatus.progress >= 1f)
                {
                    // Check if all loaders have completed
                    if (IsAllOpsCompleted())
                    {
                        TriggerComplete(); // Invoke event - Complete
                        return;
                    }
                    else
                    {
                        this.status.progress = progress / count;
                        TriggerProgress(); // Invoke event - Progressed

                        // If there are waiting loader in queue, start that loader
                        if (loaders.Count > 0)
                        {
                            var loader = loaders.Dequeue();
                            if (loader != null)
                            {
                                var status = loader.Execute();
                                loader.onStatusChanged += StatusChangedHandler;
                                ops.Add(status.id, status);
                                runOpIds.Add(status.id);
                            }
                        }
                    }
                }
            }

            // Update the stored status if has waited more than an interval
            if ((Time.time - lastStatusUpdateTime) > STATUS_INTERVAL)
            {
                // Runs only when more than STATUS_INTERVAL seconds have passed since the last
                // progress event.
                this.status.progress = progress / count;

                // Prevent progress event being triggered over complete event
                if (this.status.progress < 1f)
                {
                    TriggerProgress(); // Invoke event - Progressed
                }
            }
        }

        /// <summary>
        /// True only once every loader has been started (the current run's ops reaching count) and
        /// each of those ops is at full progress or done. Ops left over from an earlier run are not counted.
        /// </summary>
        private bool IsAllOpsCompleted()
        {
            return (runOpIds.Count >= count) && runOpIds.All(id => ops[id].progress >= 1f || ops[id].isDone);
        }

        private void TriggerStarted()
        {
            if (!isRunning)
            {
                isRunning = true;
                this.status.progress = 0f;
                this.status.isDone = false;
                if (onStarted != null)
                {
                    onStarted(house, reno);
                }
            }
        }

        /// <summary>
        /// The waiting queue is cleared only when someone listens to onComplete. isRunning is reset
        /// after the listeners run, so a listener that calls Apply still gets the exception.
        /// </summary>
        private void TriggerComplete()
        {
            this.status.progress = 1f;
            this.status.isDone = true;
            if (this.onComplete != null)
            {
                onComplete(house, reno);
                this.Dispose();
            }
            isRunning = false;
        }

        private void TriggerProgress()
        {
            // Recording the time here makes the throttle count from the last progress event,
            // whichever path raised it.
            lastStatusUpdateTime = Time.time;
            if (this.onProgress != null)
            {
                onProgress(house, status.progress);
            }
        }

        private void TriggerError(string err)
        {
            if (this.onError != null)
            {
                this.onError(house, err);
            }
        }

        private void Dispose()
        {
            loaders.Clear();
        }

        /**
         * Create and Add a slot model into the current reno data
         * @param catCode - The slot's category code, e.g. Category BZ
         * @param subCatCode - The slot's sub category code, e.g. SubCategory Bench
         * @param position - The spawn position of the generated model
         * @return The generated model that has been added to the current RenoData.
         */
        public SlotRenoView CreateSlotRenoView(string catCode, string subCatCode, Vector3 position)
        {
            try
            {
                // Unknown codes give a zero size and an empty slot code rather than an error.
                // Exceptions, e.g. the server asset missing from Resources, are logged and null is
                // returned.
                var defaultSize = FakeRenovationServer.instance.GetDefaultSize(catCode, subCatCode);
                var defaultSlotCode = FakeRenovationServer.instance.GetDefaultSlotCode(catCode, subCatCode);

                SlotRenoObject renoObject = new SlotRenoObject(catCode, subCatCode, defaultSlotCode)
                {
                    position = position,
                    rotation = Quaternion.identity,
                    defaultSize = defaultSize,
                    size = defaultSize
                };

                return CreateSlotRenoView(renoObject);
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("Unable to create slot model for: {0}_{1}\nError: {2}\n", catCode, subCatCode, e.Message);
            }

            return null;
        }

        /**
         * Create and Add a slot model into the current reno data
         * @param model - The generated (or NOT) slot model to be added to the current RenoData.
         * @return The same model that has been added to the current RenoData.
         */
        public SlotRenoView CreateSlotRenoView(SlotRenoObject model)
        {
            SlotRenoView view = new GameObject("SlotRenoView").AddComponent<SlotRenoView>();
            view.Init(model);
            // Adds the model to the current data, generating default data first if none exists
            // yet.
            GetRenoData().Add(model);
            return view;
        }

        /**
         * Remove a slot model from the current RenoData
         * @param view - The slot model to be removed from the RenoData
         */
        public void DeleteSlotRenoView(SlotRenoView view)
        {
            // The model leaves the data before its view object is destroyed.
            GetRenoData().Remove(view.model);
            GameObject.Destroy(view.gameObject);
        }
    }
}
