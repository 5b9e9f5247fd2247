/*
 * Turns the version 2 test house into one version 3 house, builds it with HouseViewLoader, and
 * checks the rooms, floors, walls, door, window and slots the House singleton then holds. The
 * build ends with HouseDataManager's OnHouseLoad event. The test therefore subscribes before
 * starting the build, steps the loop until the event sets a flag, and unsubscribes before it
 * asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVALIX.House;
using FENVALIX.House.VersionConverter;
using FENVALIX.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.House
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, which these need because they share
    /// singletons such as HouseDataManager.instance and House.instance.
    /// </summary>
    [Collection("House")]
    public class HouseLoadTests
    {
        [Fact]
        public void LoadsTheRoomsWallsAndOpeningsOfAVersion2House()
        {
            AppSession.NewProcess();
            bool loaded = false;
            // The handler is kept in a variable so that the same delegate can be removed after the
            // wait.
            HouseDataManager.HouseLoad onLoad = data => loaded = true;
            HouseDataManager.instance.OnHouseLoad += onLoad;

            // As HouseViewManager does: the version 2 files become one version 3 house, which the
            // loader builds.
            List<string> converted = VersionConverter.ConvertVersion(2, 3, HouseTestData.House, HouseTestData.RoomA, HouseTestData.RoomB);
            HouseViewLoader.GetNewInstance().Execute(converted[0]);

            // RunUntil steps until the flag is set or its limit of 100 runs out, and its result
            // says which happened.
            bool done = StandIn.RunUntil(() => loaded, 100);
            // The handler is removed before the assert, so a failed wait does not leave it on the
            // shared manager.
            HouseDataManager.instance.OnHouseLoad -= onLoad;
            Assert.True(done);

            var house = FENVALIX.House.House.instance;
            List<RoomModel> rooms = house.GetControllers<Room>().Select(r => r.GetModel<RoomModel>()).ToList();
            // An ordinal sort makes the check independent of the order in which the house returns
            // its rooms.
            Assert.Equal(new[] { "主卧", "客餐厅" }, rooms.Select(r => r.displayName).OrderBy(n => n, StringComparer.Ordinal));
            RoomModel living = rooms.Single(r => r.displayName == "客餐厅");
            RoomModel bedroom = rooms.Single(r => r.displayName == "主卧");
            Assert.Equal("LivingRoom", living.type);
            // 12 is room A's area_middle_sqm and also its 4 by 3 outline, and the bedroom's 9 is 3
            // by 3. The third argument is the number of decimal places compared.
            Assert.Equal(12f, living.areaMiddleSize, 3);
            Assert.Equal(9f, bedroom.areaMiddleSize, 3);
            Assert.Equal(2, house.GetControllers<Floor>().Count);

            // Eight room walls, the shared one once.
            Assert.Equal(7, house.GetControllers<Wall>().Count);
            Guid sharedWall = Guid.Parse(HouseTestData.SharedWall);
            Assert.Contains(sharedWall, living.wallRefList);
            Assert.Contains(sharedWall, bedroom.wallRefList);
            // The shared wall runs from (4,0) to (4,3), so its length is 3.
            Assert.Equal(3f, house.GetController<Wall>(sharedWall).GetModel<WallModel>().GetLength(), 3);

            Door door = house.GetController<Door>(Guid.Parse(HouseTestData.Door));
            Assert.Equal(new[] { sharedWall }, door.GetModel<DoorModel>().parentIdList);
            Window window = house.GetController<Window>(Guid.Parse(HouseTestData.Window));
            Assert.Equal(new[] { Guid.Parse(HouseTestData.WindowWall) }, window.GetModel<WindowModel>().parentIdList);
            Assert.Equal(0.9f, window.GetModel<WindowModel>().heightFromGround, 3);
            // There are two slots, one for the door and one for the window.
            Assert.Equal(2, house.GetControllers<HouseSlot>().Count);
        }
    }
}
