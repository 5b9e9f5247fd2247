using System;
using System.Collections.Generic;
using System.Linq;
using FENVALIX.House;
using FENVALIX.QJO.View;
using FENVALIX.Renovation;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Jobs
{
    /// <summary>
    /// The house-loading dev scene (LoadModel, which the Player loads with FENVALIX_SCENE=LoadModel): each
    /// OnGUI button builds its plan from Resources and applies the default renovation; key Q logs the areas.
    /// </summary>
    public class LoadModelJobTests
    {
        [Fact]
        public void EachButtonBuildsItsPlanAndAppliesTheDefaultRenovation()
        {
            Environment.SetEnvironmentVariable("FENVALIX_SCENE", "LoadModel");
            var log = new List<string>();
            Application.LogCallback listen = (message, stack, type) => log.Add(type + " " + message);
            Application.logMessageReceived += listen;
            try
            {
                using (var app = new AppSession())
                {
                    // Button, its rooms (from Resources/<plan>/room_*.json), walls once shared ones are
                    // merged, doors and windows, and the middle area Q logs.
                    foreach (var (button, rooms, walls, slots, area) in new[]
                    {
                        ("默认户型", "主卧 客餐厅", 7, 2, "21"), ("户型1", "卧室 卫生间 客厅", 10, 5, "42"), ("户型2", "书房 阳台", 7, 3, "39"),
                    })
                    {
                        var before = RenoManager.Instance.status;
                        app.Do("click " + button);
                        for (int i = 0; i < 50 && (RenoManager.Instance.status == before || !RenoManager.Instance.status.isDone); i++) app.Do("wait 0.1");

                        var house = FENVALIX.House.House.instance;
                        Assert.Equal(rooms, string.Join(" ", house.GetControllers<Room>().Select(r => r.GetModel<RoomModel>().displayName).OrderBy(n => n, StringComparer.Ordinal)));
                        Assert.Equal(walls, house.GetControllers<Wall>().Count);
                        // Every door and window wears its default QJO in place of the house prefab,
                        // and every floor the finish of its room type.
                        var slotViews = house.GetControllers<ASlotController>().Select(s => s.GetView<ASlotView>()).ToList();
                        Assert.Equal(slots, slotViews.Count);
                        Assert.All(slotViews, v => Assert.True(v.GetComponentInChildren<QJOSceneTag>() != null && !v.slotPrefab.activeSelf, v.name));
                        Assert.All(house.GetControllers<Floor>().Select(f => f.GetModel<FloorModel>()), f => Assert.Equal(
                            f.roomModel.type is "Bathroom" or "Balcony" ? "FloorTileGrey" : "FloorWoodOak", f.currentMaterial.name));
                        if (button == "默认户型")
                        {
                            // A room's inner area lies inside its walls: its corners' extent less half a
                            // wall's thickness on each side (the living room: 3.8 x 2.8).
                            RoomModel living = house.GetControllers<Room>().Select(r => r.GetModel<RoomModel>()).Single(r => r.displayName == "客餐厅");
                            List<Vector3> corners = living.GetChildren<PointModel>().Select(p => p.vec).ToList();
                            float thickness = living.GetChildren<WallModel>()[0].size.z;
                            Assert.Equal((corners.Max(c => c.x) - corners.Min(c => c.x) - thickness) * (corners.Max(c => c.z) - corners.Min(c => c.z) - thickness), living.areaInnerSize, 3);
                            // The default door's QJO (ME090020210A) puts its material part's chosen material
                            // on that node and its part in its slot.
                            List<QJOSceneTag> tags = slotViews.SelectMany(v => v.GetComponentsInChildren<QJOSceneTag>()).ToList();
                            Assert.Equal("DoorWoodOak", tags.Single(g => g.displayName == "M_DoorLeaf").GetComponent<Renderer>().sharedMaterial.name);
                            Assert.Equal("S_HD01", tags.Single(g => g.displayName == "DoorHandleA").transform.parent.name);
                        }

                        app.Do("key Q");
                        Assert.Contains("Log " + area, log);
                    }
                    Assert.DoesNotContain(log, l => l.StartsWith("Exception") || l.StartsWith("Error"));
                }
            }
            finally
            {
                Application.logMessageReceived -= listen;
                Environment.SetEnvironmentVariable("FENVALIX_SCENE", null);
                // The scene's process ends here: the loader that LoadModel listens to and the renovation
                // manager go with it, so later runs in this process do not dress their houses.
                foreach (Type single in new[] { typeof(HouseDataManager), typeof(RenoManager) })
                    single.GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            }
        }
    }
}
