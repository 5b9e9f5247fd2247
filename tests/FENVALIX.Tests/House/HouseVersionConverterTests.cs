/*
 * Checks VersionConverter on the version 2 test house without loading it. The converted JSON is
 * parsed, and the objects of one model type are picked from objectList by their Json.NET $type
 * name. The first test strips the doors and windows so it covers only rooms, walls, points, floors
 * and ceilings. The second test keeps them and checks the openings' parents and the door's slot.
 */
using System.Linq;
using FENVALIX.House.VersionConverter;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENVALIX.Tests.House
{
    [Collection("House")]
    public class HouseVersionConverterTests
    {
        static JToken[] Objects(string house, string type)
        {
            // The trailing comma ends the type name, because $type has the form
            // "FENVALIX.House.WallModel, Assembly". A type whose name only begins with the one
            // asked for therefore does not match.
            return JObject.Parse(house)["objectList"].Where(o => ((string)o["$type"]).StartsWith("FENVALIX.House." + type + ",")).ToArray();
        }

        static string WithoutOpenings(string room)
        {
            // The room's JSON is reparsed and serialised again, so the constant is left as it is.
            // attached_wall_openings is already empty in both rooms.
            JObject json = JObject.Parse(room);
            foreach (JToken wall in json["3d_data"]["walls"])
            {
                wall["attached_doors"] = new JArray();
                wall["attached_windows"] = new JArray();
            }
            return json.ToString();
        }

        [Fact]
        public void ConvertsAVersion2HouseWithItsRoomsToOneVersion3House()
        {
            Assert.Equal(2, VersionConverter.ExtractVersion(HouseTestData.House));

            var result = VersionConverter.ConvertVersion(2, 3, HouseTestData.House,
                WithoutOpenings(HouseTestData.RoomA), WithoutOpenings(HouseTestData.RoomB));

            Assert.Single(result);
            Assert.Equal(3, VersionConverter.ExtractVersion(result[0]));
            JObject house = JObject.Parse(result[0]);
            Assert.Equal("90000000-0000-0000-0000-000000000001", (string)house["houseId"]);
            // The two corners each room lists on the shared wall become one point each, and the
            // shared wall one wall.
            Assert.Equal(6, house["pointModels"].Count());
            Assert.Equal(7, Objects(result[0], "WallModel").Length);
            JToken[] rooms = Objects(result[0], "RoomModel");
            // The order here is the order of the room strings passed in, not a sorted order.
            Assert.Equal(new[] { "客餐厅", "主卧" }, rooms.Select(r => (string)r["displayName"]));
            Assert.All(rooms, r => Assert.Contains(HouseTestData.SharedWall, r["wallRefList"].Select(w => (string)w)));
            // There is one floor and one ceiling per room.
            Assert.Equal(2, Objects(result[0], "FloorModel").Length);
            Assert.Equal(2, Objects(result[0], "CeilingModel").Length);
        }

        [Fact]
        public void ConvertsTheDoorAndTheWindowWithTheirSlots()
        {
            var result = VersionConverter.ConvertVersion(2, 3, HouseTestData.House, HouseTestData.RoomA, HouseTestData.RoomB);

            JToken door = Objects(result[0], "DoorModel").Single();
            Assert.Equal(new[] { HouseTestData.SharedWall }, door["parentIdList"].Select(p => (string)p));
            JToken window = Objects(result[0], "WindowModel").Single();
            Assert.Equal(new[] { HouseTestData.WindowWall }, window["parentIdList"].Select(p => (string)p));
            // Slot sizes come from the slot tables in millimetres: the door of code ME01A is 900
            // long by default.
            JToken doorSlot = Objects(result[0], "SlotModel").Single(s => (string)s["parentIdList"][0] == HouseTestData.Door);
            Assert.Equal(900, (int)doorSlot["length"]["value"]);
        }
    }
}
