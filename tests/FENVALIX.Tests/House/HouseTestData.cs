/*
 * Holds the JSON of a small version 2 house as three strings: the house file and one file per
 * room, each passed separately to VersionConverter.ConvertVersion. It also holds the guids the
 * tests look up afterwards. The load test and the converter tests share this data. Room B's copy
 * of the shared wall carries its own guid, so the data also tests whether the converter merges two
 * walls that lie on the same span.
 */
namespace FENVALIX.Tests.House
{
    /// <summary>
    /// A made version 2 house: a living room (0,0)-(4,3) and a bedroom (4,0)-(7,3) sharing the wall
    /// x = 4, which holds a door; the living room's wall x = 0 holds a window. Each room lists its
    /// corners clockwise seen from above, as the house code builds rooms.
    /// </summary>
    public static class HouseTestData
    {
        public const string SharedWall = "33333333-0000-0000-0000-000000000002";
        /// <summary>
        /// This is the opening_guid of the door attached to room A's x = 4 wall. Room B's copy of
        /// that wall lists no door, yet the door still ends up in the shared wall.
        /// </summary>
        public const string Door = "50000000-0000-0000-0000-000000000001";
        /// <summary>
        /// This is the opening_guid of the window on room A's wall 33333333-...-004.
        /// </summary>
        public const string Window = "60000000-0000-0000-0000-000000000001";
        /// <summary>
        /// This is room A's line from (0,0) to (0,3), the wall that carries the window.
        /// </summary>
        public const string WindowWall = "33333333-0000-0000-0000-000000000004";

        /// <summary>
        /// ExtractVersion reads the top-level version 2 from here, and house_guid becomes the
        /// converted house's houseId. floorplan_room_list has two entries, matching the two room
        /// strings the tests pass after this one.
        /// </summary>
        public const string House = """
        {
          "version": 2,
          "house_data": {"house_guid": "90000000-0000-0000-0000-000000000001", "floorplan_room_list": ["a", "b"]},
          "2d_data": {"scale": 1000}
        }
        """;

        /// <summary>
        /// This is the living room. Its middle area of 12 equals its 4 by 3 outline, between the
        /// inner 10.5 and the outer 14. Each prefab_size x is 1000 times its line's length, the
        /// same factor as the house's scale: 3000 for the 3-long walls and 4000 for the 4-long
        /// ones. The window's height_from_ground of 0.9 equals its position y. Both openings sit at
        /// z = 1.5, the middle of the 0 to 3 span of their wall. Each slot is 0.2 deep, as thick as
        /// the wall.
        /// </summary>
        public const string RoomA = """
        {
          "room_data": {
            "guid": "10000000-0000-0000-0000-00000000000a",
            "name": "客餐厅",
            "type": 2,
            "area_inner_sqm": 10.5,
            "area_middle_sqm": 12,
            "area_outter_sqm": 14
          },
          "2d_data": {
            "points": [
              {"guid": "11111111-0000-0000-0000-000000000001", "vec": {"x": 0, "y": 0}},
              {"guid": "11111111-0000-0000-0000-000000000004", "vec": {"x": 0, "y": 3}},
              {"guid": "11111111-0000-0000-0000-000000000003", "vec": {"x": 4, "y": 3}},
              {"guid": "11111111-0000-0000-0000-000000000002", "vec": {"x": 4, "y": 0}}
            ],
            "lines": [
              {
                "guid": "33333333-0000-0000-0000-000000000004",
                "start": "11111111-0000-0000-0000-000000000001",
                "end": "11111111-0000-0000-0000-000000000004"
              },
              {
                "guid": "33333333-0000-0000-0000-000000000003",
                "start": "11111111-0000-0000-0000-000000000004",
                "end": "11111111-0000-0000-0000-000000000003"
              },
              {
                "guid": "33333333-0000-0000-0000-000000000002",
                "start": "11111111-0000-0000-0000-000000000003",
                "end": "11111111-0000-0000-0000-000000000002"
              },
              {
                "guid": "33333333-0000-0000-0000-000000000001",
                "start": "11111111-0000-0000-0000-000000000002",
                "end": "11111111-0000-0000-0000-000000000001"
              }
            ],
            "l_shaped_windows": []
          },
          "3d_data": {
            "walls": [
              {
                "line_guid": "33333333-0000-0000-0000-000000000004",
                "prefab_size": {"x": 3000, "y": 2800},
                "thickness": 0.2,
                "attached_doors": [],
                "attached_windows": [
                  {
                    "opening_guid": "60000000-0000-0000-0000-000000000001",
                    "position": {"x": 0, "y": 0.9, "z": 1.5},
                    "height_from_ground": 0.9,
                    "slot": {"slot_size": {"x": 1.2, "y": 1.5, "z": 0.2}, "slot_full_code": "CK01A"}
                  }
                ],
                "attached_wall_openings": []
              },
              {
                "line_guid": "33333333-0000-0000-0000-000000000003",
                "prefab_size": {"x": 4000, "y": 2800},
                "thickness": 0.2,
                "attached_doors": [],
                "attached_windows": [],
                "attached_wall_openings": []
              },
              {
                "line_guid": "33333333-0000-0000-0000-000000000002",
                "prefab_size": {"x": 3000, "y": 2800},
                "thickness": 0.2,
                "attached_doors": [
                  {
                    "opening_guid": "50000000-0000-0000-0000-000000000001",
                    "position": {"x": 4, "y": 0, "z": 1.5},
                    "slot": {"slot_size": {"x": 0.9, "y": 2.1, "z": 0.2}, "slot_full_code": "ME01A"}
                  }
                ],
                "attached_windows": [],
                "attached_wall_openings": []
              },
              {
                "line_guid": "33333333-0000-0000-0000-000000000001",
                "prefab_size": {"x": 4000, "y": 2800},
                "thickness": 0.2,
                "attached_doors": [],
                "attached_windows": [],
                "attached_wall_openings": []
              }
            ],
            "l_windows": []
          }
        }
        """;

        /// <summary>
        /// This is the bedroom, a 3 by 3 square, so its middle area is 9 and every wall's
        /// prefab_size x is 3000. Its walls have no openings. Its corners (4,0) and (4,3) repeat
        /// two of room A's corners with different guids. That is why the converter test expects 6
        /// points out of these 8.
        /// </summary>
        public const string RoomB = """
        {
          "room_data": {
            "guid": "20000000-0000-0000-0000-00000000000b",
            "name": "主卧",
            "type": 0,
            "area_inner_sqm": 7.5,
            "area_middle_sqm": 9,
            "area_outter_sqm": 11
          },
          "2d_data": {
            "points": [
              {"guid": "22222222-0000-0000-0000-000000000001", "vec": {"x": 4, "y": 0}},
              {"guid": "22222222-0000-0000-0000-000000000004", "vec": {"x": 4, "y": 3}},
              {"guid": "22222222-0000-0000-0000-000000000003", "vec": {"x": 7, "y": 3}},
              {"guid": "22222222-0000-0000-0000-000000000002", "vec": {"x": 7, "y": 0}}
            ],
            "lines": [
              {
                "guid": "44444444-0000-0000-0000-000000000004",
                "start": "22222222-0000-0000-0000-000000000001",
                "end": "22222222-0000-0000-0000-000000000004"
              },
              {
                "guid": "44444444-0000-0000-0000-000000000003",
                "start": "22222222-0000-0000-0000-000000000004",
                "end": "22222222-0000-0000-0000-000000000003"
              },
              {
                "guid": "44444444-0000-0000-0000-000000000002",
                "start": "22222222-0000-0000-0000-000000000003",
                "end": "22222222-0000-0000-0000-000000000002"
              },
              {
                "guid": "44444444-0000-0000-0000-000000000001",
                "start": "22222222-0000-0000-0000-000000000002",
                "end": "22222222-0000-0000-0000-000000000001"
              }
            ],
            "l_shaped_windows": []
          },
          "3d_data": {
            "walls": [
              {
                "line_guid": "44444444-0000-0000-0000-000000000004",
                "prefab_size": {"x": 3000, "y": 2800},
                "thickness": 0.2,
                "attached_doors": [],
                "attached_windows": [],
                "attached_wall_openings": []
              },
              {
                "line_guid": "44444444-0000-0000-0000-000000000003",
                "prefab_size": {"x": 3000, "y": 2800},
                "thickness": 0.2,
                "attached_doors": [],
                "attached_windows": [],
                "attached_wall_openings": []
              },
              {
                "line_guid": "44444444-0000-0000-0000-000000000002",
                "prefab_size": {"x": 3000, "y": 2800},
                "thickness": 0.2,
                "attached_doors": [],
                "attached_windows": [],
                "attached_wall_openings": []
              },
              {
                "line_guid": "44444444-0000-0000-0000-000000000001",
                "prefab_size": {"x": 3000, "y": 2800},
                "thickness": 0.2,
                "attached_doors": [],
                "attached_windows": [],
                "attached_wall_openings": []
              }
            ],
            "l_windows": []
          }
        }
        """;
    }
}
