/*
 * Turns a version-2 house description into a version-3 HouseData serialized as indented JSON; the
 * input is one house JSON plus any number of room JSONs, parsed by Version2. Points are scaled and
 * placed in 3D, and walls are built from lines and linked to point objects. Rooms, floors,
 * ceilings, doors, windows, L-shaped windows, wall holes and slots are built from the room data.
 * Convert then welds points within 0.1 of each other, folds walls with the same endpoints
 * together, splits overlapping collinear walls and straightens nearly straight room outlines.
 * These cleanup steps change the shared lists and models in place, so each step sees the guids and
 * point objects left by the one before.
 */
using System.Collections.Generic;
using UnityEngine;
using FENVALIX.House.VersionConverter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace FENVALIX.House.VersionConverter
{
    /// <summary>
    /// All methods are static and keep no fields; all state travels through the lists and
    /// dictionaries passed between them.
    /// </summary>
    public static class Version2To3
    {
        /// <summary>
        /// Integer room type codes read from room_data.type. The cast in ConvertRooms accepts any
        /// int, so a code outside these seven becomes an enum value that ConvertRoomType maps to
        /// "UNKNOWN".
        /// </summary>
        public enum ROOM_TYPE
        {
            BEDROOM = 0,
            BATHROOM = 1,
            LIVING_ROOM = 2,
            KITCHEN = 3,
            BALCONY = 4,
            STUDY_ROOM = 5,
            OTHER = 1000,
        }

        /// <summary>
        /// Builds the models from the parsed version-2 data and cleans them in a fixed order:
        /// points, walls, rooms and openings first, then merging and splitting, then straightening.
        /// The house_guid under house_data is used both as the rooms' parent id and as houseId.
        /// </summary>
        public static string Convert(string houseJson, params string[] roomJsons)
        {
            Version2 v2 = new Version2();
            v2.Init(houseJson, roomJsons);

            List<JToken> allPoints = v2.GetAllPoints();
            // The points are sorted here, and that sorted order later decides which point survives
            // when MergePoints welds near neighbours.
            List<PointModel> pointModels = ConvertPoints(allPoints, v2.scale);

            List<JToken> lines = v2.GetAllLines();
            List<JToken> walls = v2.GetAllWalls();
            List<WallModel> wallModels = ConvertWalls(lines, walls);

            // Each wall gets its start and end PointModel from the full point list here. This
            // happens before ConvertOpenings reads each wall's direction and before merging
            // removes any point.
            LinkupWallsAndPoints(wallModels, pointModels);

            List<FloorModel> floorModels;
            List<CeilingModel> ceilingModels;
            // Produces one RoomModel, one FloorModel and one CeilingModel per room JSON, in the
            // same order.
            List<RoomModel> roomModels = ConvertRooms(v2.roomObjects, Guid.Parse(v2.houseObject["house_data"].Value<string>("house_guid")), out floorModels, out ceilingModels);
            
            List<DoorModel> doorModels;
            List<WindowModel> windowModels;
            List<LWindowModel> lWindowModels;
            List<WallHoleModel> wallHoleModels;
            List<ASlotModel> slotModels;
            // Openings are matched to walls by guid while every original wall still exists, so
            // this must run before any wall merging.
            ConvertOpenings(v2.roomObjects, wallModels, out doorModels, out windowModels, out lWindowModels, out wallHoleModels, out slotModels);

            Dictionary<Guid, PointModel> pointReplacementList;
            // MergePoints removes welded points from pointModels and maps each removed guid to its
            // surviving point. ReplacePoints runs next so that no wall, room or L-window keeps a
            // guid that is gone from the list.
            MergePoints(pointModels, out pointReplacementList);
            ReplacePoints(pointReplacementList, wallModels, roomModels, lWindowModels);

            Dictionary<Guid, Guid> wallReplacementList;
            // After welding, two walls can share both endpoints. MergeWalls keeps the first of
            // each such pair, and ReplaceWalls repoints rooms and openings to the kept guid.
            MergeWalls(wallModels, out wallReplacementList);
            ReplaceWalls(wallReplacementList, roomModels, doorModels, windowModels, lWindowModels, wallHoleModels);

            // Splitting can leave pieces with the same two endpoints as an existing wall, so the
            // merge and replacement run a second time on the split result.
            BreakDownWalls(wallModels, roomModels, doorModels, windowModels, lWindowModels, wallHoleModels);
            wallReplacementList.Clear();
            MergeWalls(wallModels, out wallReplacementList);
            ReplaceWalls(wallReplacementList, roomModels, doorModels, windowModels, lWindowModels, wallHoleModels);

            // Straightening only moves point positions, after the wall and room topology is final.
            StraigtenWalls(roomModels, wallModels);

            HouseData houseData = new HouseData();
            houseData.houseId = Guid.Parse(v2.houseObject["house_data"].Value<string>("house_guid"));
            houseData.pointModels = pointModels;
            // objectList receives walls, rooms, floors, ceilings, doors, windows, L-windows, wall
            // holes and slots in this order; points are stored separately in pointModels.
            houseData.objectList.AddRange(wallModels);
            houseData.objectList.AddRange(roomModels);
            houseData.objectList.AddRange(floorModels);
            houseData.objectList.AddRange(ceilingModels);
            houseData.objectList.AddRange(doorModels);
            houseData.objectList.AddRange(windowModels);
            houseData.objectList.AddRange(lWindowModels);
            houseData.objectList.AddRange(wallHoleModels);
            houseData.objectList.AddRange(slotModels);

            JsonSerializerSettings settings = new JsonSerializerSettings();
            // With TypeNameHandling.Auto, Newtonsoft writes a $type entry for any value whose
            // runtime type differs from its declared type, so the mixed models in objectList can
            // be told apart when read back.
            settings.TypeNameHandling = TypeNameHandling.Auto;

            return JsonConvert.SerializeObject(houseData, Formatting.Indented, settings);
        }
        #region Convert

        /// <summary>
        /// points数据需要从2D转换到3D
        /// </summary>
        private static List<PointModel> ConvertPoints(List<JToken> points, float scale)
        {
            List<PointModel> pointModels = new List<PointModel>(points.Count);
            for (int i = 0; i < points.Count; i++)
            {
                // The 2D "vec" is scaled by the house scale and then lifted to 3D by
                // HouseMath.FromVectorXZ. A point whose vec cannot be read ends up at zero through
                // GetVector2.
                Vector2 point2D = GetVector2(points[i]["vec"]) * scale;
                Vector3 point3D = HouseMath.FromVectorXZ(point2D);
                PointModel pointModel = new PointModel(point3D);
                // Each point keeps its version-2 guid, so walls and rooms can go on referring to
                // it.
                pointModel.guid = Guid.Parse(points[i].Value<string>("guid"));

                pointModels.Add(pointModel);
            }
            // Sorts by z in thousandths, then by x. For p1 = (x 2, z 1) and p2 = (x 0, z 1), the z
            // term is 0 and the x term is 2000, so p1 comes after p2. For z values 0.01 apart the
            // z term is 10000, which outweighs any x gap under 10. The result is truncated to int,
            // so x gaps under 0.001 compare as equal.
            pointModels.Sort((p1, p2) => (int)(Mathf.Floor((p1.vec.z - p2.vec.z) * 1000) * 1000 + (p1.vec.x - p2.vec.x) * 1000));
            return pointModels;
        }
        /// <summary>
        /// Builds one WallModel per version-2 wall. Only the endpoint guids are set here;
        /// LinkupWallsAndPoints attaches the point objects later.
        /// </summary>
        private static List<WallModel> ConvertWalls(List<JToken> lines, List<JToken> walls)
        {
            List<WallModel> wallModels = new List<WallModel>(walls.Count);
            for (int i = 0; i < walls.Count; i++)
            {
                // A wall's line_guid is both the key of its line and the new wall's guid, so the
                // line guid lists in room data match wall guids.
                string wallGuid = walls[i].Value<string>("line_guid");
                // Each wall finds its line by a linear search over all lines.
                JToken line = lines.Find(l => l.Value<string>("guid") == wallGuid);
                // prefab_size is converted from millimetres, so a stored value of 3000 becomes 3.0
                // for size.x. Thickness is used unscaled as size.z.
                Vector3 size = GetVector2(walls[i]["prefab_size"]) * Utility.MM_TO_METER;
                // The Vector2-to-Vector3 conversion leaves z at 0, so z is overwritten with the
                // thickness as stored; size.y comes from the scaled y of prefab_size.
                size.z = walls[i].Value<float>("thickness");
                WallModel wallModel = new WallModel()
                {
                    guid = Guid.Parse(wallGuid),
                    startPointGuid = Guid.Parse(line.Value<string>("start")),
                    endPointGuid = Guid.Parse(line.Value<string>("end")),
                };
                wallModel.SetSize(size, false);
                wallModels.Add(wallModel);
            }
            return wallModels;
        }
        /// <summary>
        /// Reads each room's name, type, outline point guids, line guids and three area figures.
        /// The room's wall references reuse line guids, which ConvertWalls also uses as wall guids.
        /// </summary>
        private static List<RoomModel> ConvertRooms(JObject[] rooms, Guid parentId, out List<FloorModel> floors, out List<CeilingModel> ceilings)
        {
            List<RoomModel> roomModels = new List<RoomModel>(rooms.Length);
            floors = new List<FloorModel>(rooms.Length);
            ceilings = new List<CeilingModel>(rooms.Length);
            for (int i = 0; i < rooms.Length; i++)
            {
                RoomModel roomModel = new RoomModel(
                    rooms[i]["room_data"].Value<string>("name"),
                    ConvertRoomType((ROOM_TYPE)rooms[i]["room_data"].Value<int>("type")),
                    rooms[i]["2d_data"]["points"].Select(p => Guid.Parse(p.Value<string>("guid"))).ToList(),
                    rooms[i]["2d_data"]["lines"].Select(p => Guid.Parse(p.Value<string>("guid"))).ToList(),
                    parentId)
                {
                    guid = Guid.Parse(rooms[i]["room_data"].Value<string>("guid")),
                    areaInnerSize = rooms[i]["room_data"].Value<float>("area_inner_sqm"),
                    areaMiddleSize = rooms[i]["room_data"].Value<float>("area_middle_sqm"),
                    areaOuterSize = rooms[i]["room_data"].Value<float>("area_outter_sqm"),
                };
                roomModels.Add(roomModel);
                // Floors and ceilings are generated from the room as it stands now, before any of
                // its points are merged or inserted.
                floors.Add(roomModel.GenerateFloorModel());
                ceilings.Add(roomModel.GenerateCeilingModel());
            }
            return roomModels;
        }
        /// <summary>
        /// Maps a room type to its version-3 name. For example, type 5 gives "StudyRoom", and an
        /// unlisted code such as 6 gives "UNKNOWN".
        /// </summary>
        public static string ConvertRoomType(ROOM_TYPE roomtType)
        {
            switch (roomtType)
            {
                case ROOM_TYPE.BEDROOM: return "BedRoom";
                case ROOM_TYPE.BATHROOM: return "Bathroom";
                case ROOM_TYPE.LIVING_ROOM: return "LivingRoom";
                case ROOM_TYPE.KITCHEN: return "Kitchen";
                case ROOM_TYPE.BALCONY: return "Balcony";
                case ROOM_TYPE.STUDY_ROOM: return "StudyRoom";
                case ROOM_TYPE.OTHER: return "Other";
                default: return "UNKNOWN";
            }

        }
        /// <summary>
        /// Walks each room's 3D walls and their attached doors, windows and wall openings, then the
        /// room's L-shaped windows. Each opening yields one model and one slot, and slots are added
        /// in the order the openings are met. The list capacities are only hints.
        /// </summary>
        private static void ConvertOpenings(JObject[] rooms, List<WallModel> wallModels, out List<DoorModel> doors, out List<WindowModel> windows, out List<LWindowModel> lWindows, out List<WallHoleModel> wallholes, out List<ASlotModel> slots)
        {
            doors = new List<DoorModel>(rooms.Length);
            windows = new List<WindowModel>(rooms.Length);
            lWindows = new List<LWindowModel>(rooms.Length);
            wallholes = new List<WallHoleModel>(rooms.Length);
            slots = new List<ASlotModel>(rooms.Length);

            for (int i = 0; i < rooms.Length; i++)
            {
                JToken[] walls = rooms[i]["3d_data"]["walls"].ToArray();
                for (int j = 0; j < walls.Length; j++)
                {
                    string wallGuid = walls[j].Value<string>("line_guid");
                    Guid wallGuid2 = Guid.Parse(wallGuid);
                    // The wall is looked up by the same line_guid that ConvertWalls used as its
                    // guid.
                    WallModel wallModel = wallModels.Find(w => w.guid == wallGuid2);

                    SlotModel slot;
                    {
                        JToken[] doorTokens = walls[j]["attached_doors"].ToArray();
                        for (int k = 0; k < doorTokens.Length; k++)
                        {
                            // The conversion methods negate the wall direction, so each opening
                            // faces opposite its wall.
                            var door = ConvertDoor(doorTokens[k], wallGuid2, wallModel.direction, out slot);
                            doors.Add(door);
                            slots.Add(slot);
                        }
                        JToken[] windowTokens = walls[j]["attached_windows"].ToArray();
                        for (int k = 0; k < windowTokens.Length; k++)
                        {
                            var window = ConvertWindow(windowTokens[k], wallGuid2, wallModel.direction, out slot);
                            windows.Add(window);
                            slots.Add(slot);
                        }
                        JToken[] wallholeTokens = walls[j]["attached_wall_openings"].ToArray();
                        for (int k = 0; k < wallholeTokens.Length; k++)
                        {
                            var wallhole = ConvertWallHole(wallholeTokens[k], wallGuid2, wallModel, out slot);
                            wallholes.Add(wallhole);
                            slots.Add(slot);
                        }
                    }
                }

                // The 3D L-window entries carry slot and position. The matching 2D entry, found by
                // equal guid, supplies the owning corner point, and First throws when no 2D entry
                // matches.
                JToken[] roomWindowTokens = rooms[i]["3d_data"]["l_windows"].ToArray();
                JToken[] shapedwindowTokens = rooms[i]["2d_data"]["l_shaped_windows"].ToArray();
                {
                    LSlotModel slot;
                    for (int j = 0; j < roomWindowTokens.Length; j++)
                    {
                        var windowGuid = roomWindowTokens[j].Value<string>("opening_guid");
                        var windowToken2D = shapedwindowTokens.First(w => w.Value<string>("guid") == windowGuid);
                        var parentGuids = roomWindowTokens[j]["parent_ids"].ToArray();
                        // An L-window can hang on several walls. All parent ids are kept, and only
                        // the first one sets its facing direction.
                        Guid[] parentGuids2 = parentGuids.Select(p => Guid.Parse(p.Value<string>())).ToArray();
                        var the = wallModels.Find(w => w.guid == parentGuids2[0]);
                        var lWindow = ConvertLWindow(roomWindowTokens[j], Guid.Parse(windowToken2D.Value<string>("guid_owner_point")), parentGuids2, the.direction, out slot);
                        lWindows.Add(lWindow);
                        slots.Add(slot);
                    }
                }
            }
        }
        /// <summary>
        /// A door takes its guid, slot size, position and the reversed wall direction. Its slot
        /// prefab path is the door prefab folder plus the last character of the slot code.
        /// </summary>
        private static DoorModel ConvertDoor(JToken doorToken, Guid wallGuid, Vector3 direction, out SlotModel slot)
        {
            DoorModel door = new DoorModel(
                Guid.Parse(doorToken.Value<string>("opening_guid")),
                GetVector3(doorToken["slot"]["slot_size"]),
                GetVector3(doorToken["position"]),
                -direction);
            door.parentIdList.Add(wallGuid);
            slot = ConvertSlot(doorToken, "FENVALIX/House/Prefabs/Door/Door_");
            return door;
        }

        /// <summary>
        /// Built like a door, with height_from_ground added.
        /// </summary>
        private static WindowModel ConvertWindow(JToken windowToken, Guid wallGuid, Vector3 direction, out SlotModel slot)
        {
            WindowModel window = new WindowModel(
                Guid.Parse(windowToken.Value<string>("opening_guid")),
                GetVector3(windowToken["slot"]["slot_size"]),
                GetVector3(windowToken["position"]),
                -direction,
                windowToken.Value<float>("height_from_ground"));
            window.parentIdList.Add(wallGuid);
            slot = ConvertSlot(windowToken, "FENVALIX/House/Prefabs/Window/Window_");
            return window;
        }
        /// <summary>
        /// Wall holes get an empty prefab path and the fixed category "QD". Their size ranges come
        /// from the hole's own size rather than from the slot table.
        /// </summary>
        private static WallHoleModel ConvertWallHole(JToken wallholeToken, Guid wallGuid, WallModel wallModel, out SlotModel slot)
        {
            var s = GetVector3(wallholeToken["slot"]["slot_size"]);
            WallHoleModel hole = new WallHoleModel(
                Guid.Parse(wallholeToken.Value<string>("opening_guid")),
                s,
                GetVector3(wallholeToken["position"]),
                -wallModel.direction,
                wallholeToken.Value<float>("height_from_ground"));
            hole.parentIdList.Add(wallGuid);
            // Sizes move to millimetres. Each axis range is passed as (current, lower, upper),
            // with lower = max(size - 500, 1) and upper = min(size + 500, wall size * 1000). For a
            // 0.9 wide hole on a 3.0 wall this gives 900, 400, 1400. Width uses z, capped by the
            // wall thickness times 1000, and height uses y. All values are truncated to int.
            var  size = s * 1000;
            var range = Vector3.Max(size - Vector3.one * 500, Vector3.one);
            var range2 = Vector3.Min(size + Vector3.one * 500, wallModel.size * 1000);
            slot = ConvertSlot(wallholeToken, string.Empty, new SizeRange((int)size.x, (int)range.x, (int)range2.x), new SizeRange((int)size.z, (int)range.z, (int)range2.z), new SizeRange((int)size.y, (int)range.y, (int)range2.y), s, "QD", string.Empty);
            return hole;
        }
        /// <summary>
        /// Builds an L-window that keeps its corner point guid and every parent wall, plus an
        /// LSlotModel. The slot gets a fixed 240 by 240 Vector2Int, ranges from Version2_SlotInfo,
        /// and a prefab path made from the L-window folder and the last code character.
        /// </summary>
        private static LWindowModel ConvertLWindow(JToken lWindowToken, Guid pointGuid, Guid[] wallGuid, Vector3 direction, out LSlotModel slot)
        {
            LWindowModel lWindow = new LWindowModel(
                Guid.Parse(lWindowToken.Value<string>("opening_guid")),
                GetVector3(lWindowToken["slot"]["slot_size"]),
                GetVector3(lWindowToken["position"]),
                -direction,
                lWindowToken.Value<float>("height_from_ground"))
            {
                pointGuid = pointGuid,
            };
            lWindow.parentIdList.AddRange(wallGuid);

            string fullCode = lWindowToken["slot"].Value<string>("slot_full_code");
            // The full slot code splits into its first two characters and its last one, so a code
            // "XY123Z" gives "XY" and "Z". Substring throws for codes shorter than two characters.
            string code1 = fullCode.Substring(0, 2);
            string code2 = fullCode.Last().ToString();
            var size = Version2_SlotInfo.instance.GetSizeRange3D(fullCode);
            string fileName2 = "FENVALIX/House/Prefabs/L_Window/L_Window_" + code2;
            // Unlike ConvertSlot, this slot gets no origin size; its one parent is the opening
            // guid.
            slot = new LSlotModel(Guid.NewGuid(), fileName2, new Vector2Int(240, 240), size.length, size.width, size.height, code1, code2)
            {
                parentIdList = new List<Guid>() { Guid.Parse(lWindowToken.Value<string>("opening_guid")) },
                size = GetVector3(lWindowToken["slot"]["slot_size"])
            };

            return lWindow;
        }
        /// <summary>
        /// Splits the slot code, looks up the size ranges and origin size in Version2_SlotInfo, and
        /// appends the last code character to the prefab path, for example the door path plus "Z".
        /// </summary>
        private static SlotModel ConvertSlot(JToken opening , string prefabName)
        {
            string fullCode = opening["slot"].Value<string>("slot_full_code");
            string code1 = fullCode.Substring(0, 2);
            string code2 = fullCode.Last().ToString();
            var size = Version2_SlotInfo.instance.GetSizeRange3D(fullCode);
            var originSize = Version2_SlotInfo.instance.GetOriginSize(code1, code2);
            return ConvertSlot(opening, prefabName + code2, size.length, size.width, size.height, originSize, code1, code2);
        }

        /// <summary>
        /// Every slot gets a fresh Guid.NewGuid(), so slot ids differ between runs on the same
        /// input. The slot's only parent is the opening it belongs to.
        /// </summary>
        private static SlotModel ConvertSlot(JToken opening, string prefabName, SizeRange length, SizeRange width, SizeRange height, Vector3 originSize,string catCode, string subCatCode)
        {

            return new SlotModel(Guid.NewGuid(), prefabName, length, width, height, catCode, subCatCode)
            {
                parentIdList = new List<Guid>() { Guid.Parse(opening.Value<string>("opening_guid")) },
                orginSize = originSize,
                size = GetVector3(opening["slot"]["slot_size"]),
            };
        }

        #endregion

        #region Stuffs
        /// <summary>
        /// Greedy welding: each surviving point absorbs every later point within 0.1 of it, and
        /// absorbed points are skipped both as anchors and as candidates. With A and B 0.08 apart,
        /// B and C 0.08 apart, and A and C 0.16 apart, B maps to A while C stays, because C is only
        /// compared with A. The map's values are the surviving PointModel objects.
        /// </summary>
        private static void MergePoints(List<PointModel> pointModels, out Dictionary<Guid, PointModel> pointReplacementList)
        {
            pointReplacementList = new Dictionary<Guid, PointModel>();
            //use the pointA and find any point that is too close to it
            for (int i = 0; i < pointModels.Count; i++)
            {
                PointModel pointA = pointModels[i];
                if (pointReplacementList.ContainsKey(pointA.guid)) continue;
                for (int j = i + 1; j < pointModels.Count; j++)
                {
                    PointModel pointB = pointModels[j];
                    // Since j starts after i, this matters only if the same point object appears
                    // twice in the list.
                    if (pointA == pointB) continue;
                    if (pointReplacementList.ContainsKey(pointB.guid)) continue;
                    if (Vector3.Distance(pointA.vec, pointB.vec) <= 0.1f)
                    {
                        pointReplacementList.Add(pointB.guid, pointA);
                    }
                }
            }
            // Removal runs backwards so earlier indices stay valid as entries are removed.
            for (int i = pointModels.Count - 1; i >= 0; i--)
            {
                if (pointReplacementList.ContainsKey(pointModels[i].guid))
                {
                    pointModels.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Makes the same greedy pass as MergePoints, but two walls match only when
        /// WallHasSamePoints. Each later duplicate maps to the guid of the first wall kept.
        /// </summary>
        private static void MergeWalls(List<WallModel> wallModels, out Dictionary<Guid, Guid> wallReplacementList)
        {
            wallReplacementList = new Dictionary<Guid, Guid>();
            for (int i = 0; i < wallModels.Count; i++)
            {
                WallModel wallA = wallModels[i];
                if (wallReplacementList.ContainsKey(wallA.guid)) continue;
                for (int j = i + 1; j < wallModels.Count; j++)
                {
                    WallModel wallB = wallModels[j];
                    if (wallA == wallB) continue;
                    if (wallReplacementList.ContainsKey(wallB.guid)) continue;
                    if (WallHasSamePoints(wallA, wallB))
                    {
                        wallReplacementList.Add(wallB.guid, wallA.guid);
                    }
                }
            }
            for (int i = wallModels.Count - 1; i >= 0; i--)
            {
                if (wallReplacementList.ContainsKey(wallModels[i].guid))
                {
                    wallModels.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Repoints every reference to an absorbed point: wall endpoint objects, room outline guids
        /// and L-window corner guids.
        /// </summary>
        private static void ReplacePoints(Dictionary<Guid, PointModel> pointReplacementList, List<WallModel> wallModels, List<RoomModel> roomModels, List<LWindowModel> lWindowModels)
        {
            for (int i = 0; i < wallModels.Count; i++)
            {
                if (pointReplacementList.ContainsKey(wallModels[i].startPointGuid))
                {
                    PointModel pointTo = pointReplacementList[wallModels[i].startPointGuid];
                    // The wall receives the surviving point object itself, not only its guid.
                    wallModels[i].SetStartPoint(pointTo, false);
                }

                if (pointReplacementList.ContainsKey(wallModels[i].endPointGuid))
                {
                    PointModel pointTo = pointReplacementList[wallModels[i].endPointGuid];
                    wallModels[i].SetEndPoint(pointTo, false);                }
            }
            for (int i = 0; i < roomModels.Count; i++)
            {
                for (int j = 0; j < roomModels[i].pointRefList.Count; j++)
                {
                    if (pointReplacementList.ContainsKey(roomModels[i].pointRefList[j]))
                    {
                        roomModels[i].pointRefList[j] = pointReplacementList[roomModels[i].pointRefList[j]].guid;
                    }
                }

                //删除room重复的点
                for (int j = roomModels[i].pointRefList.Count - 1; j >= 1; j--)
                {
                    // Two outline points welded together become adjacent repeats. Scanning from
                    // the end keeps one of them, so [A, B, B, C] becomes [A, B, C].
                    if (roomModels[i].pointRefList[j] == roomModels[i].pointRefList[j - 1])
                    {
                        roomModels[i].pointRefList.RemoveAt(j);
                    }
                }
            }
            for (int i = 0; i < lWindowModels.Count; i++)
            {
                if (pointReplacementList.ContainsKey(lWindowModels[i].pointGuid))
                {
                    lWindowModels[i].pointGuid = pointReplacementList[lWindowModels[i].pointGuid].guid;
                }
            }
        }

        /// <summary>
        /// Rewrites room wall lists and the parent lists of all four opening kinds through the same
        /// map.
        /// </summary>
        private static void ReplaceWalls(Dictionary<Guid, Guid> wallReplacementList, List<RoomModel> roomModels, List<DoorModel> doorModels, List<WindowModel> windowModels, List<LWindowModel> lWindowModels, List<WallHoleModel> wallholeModels)
        {
            for (int i = 0; i < roomModels.Count; i++)
            {
                for (int j = 0; j < roomModels[i].wallRefList.Count; j++)
                {
                    if (wallReplacementList.ContainsKey(roomModels[i].wallRefList[j]))
                    {
                        roomModels[i].wallRefList[j] = wallReplacementList[roomModels[i].wallRefList[j]];
                    }
                }
            }
            ReplaceOpenings<DoorModel>(wallReplacementList, doorModels);
            ReplaceOpenings<WindowModel>(wallReplacementList, windowModels);
            ReplaceOpenings<LWindowModel>(wallReplacementList, lWindowModels);
            ReplaceOpenings<WallHoleModel>(wallReplacementList, wallholeModels);
        }

        /// <summary>
        /// Swaps each parent id found in the map for its replacement; ids not in the map stay as
        /// they are.
        /// </summary>
        private static void ReplaceOpenings<T>(Dictionary<Guid, Guid> replacementList, List<T> models) where T : IOpeningModel
        {

            for (int i = 0; i < models.Count; i++)
            {
                for (int j = 0; j < models[i].parentIdList.Count; j++)
                {
                    if (replacementList.ContainsKey(models[i].parentIdList[j]))
                    {
                        models[i].parentIdList[j] = replacementList[models[i].parentIdList[j]];
                    }
                }
            }
        }
        private static void LinkupWallsAndPoints(List<WallModel> wallModels, List<PointModel> pointModels)
        {
            for (int i = 0; i < wallModels.Count; i++)
            {
                // Find returns null when no point has the guid, and that null is passed on to
                // SetStartAndEndPoint.
                PointModel start = pointModels.Find(p => p.guid == wallModels[i].startPointGuid);
                PointModel end = pointModels.Find(p => p.guid == wallModels[i].endPointGuid);
                wallModels[i].SetStartAndEndPoint(start, end, true);
            }
        }
        /// <summary>
        /// Any exception while reading x or y, such as a missing token, returns Vector2.zero
        /// instead of failing the whole conversion.
        /// </summary>
        private static Vector2 GetVector2(JToken token)
        {
            try
            {
                float x = token["x"].Value<float>();
                float y = token["y"].Value<float>();
                return new Vector2(x, y);
            }
            catch
            {
                return Vector2.zero;
            }
        }

        /// <summary>
        /// Same as GetVector2 for three components: any read failure yields Vector3.zero.
        /// </summary>
        private static Vector3 GetVector3(JToken token)
        {
            try
            {
                float x = token["x"].Value<float>();
                float y = token["y"].Value<float>();
                float z = token["z"].Value<float>();
                return new Vector3(x, y, z);
            }
            catch
            {
                return Vector3.zero;
            }
        }
        /// <summary>
        /// Direction is ignored, so walls A→B and B→A match.
        /// </summary>
        private static bool WallHasSamePoints(WallModel wallA, WallModel wallB)
        {
            return ((wallA.startPointGuid == wallB.startPointGuid && wallA.endPointGuid == wallB.endPointGuid) ||
                    (wallA.startPointGuid == wallB.endPointGuid && wallA.endPointGuid == wallB.startPointGuid));

        }
        /// <summary>
        /// Compares every pair of walls and splits those that are nearly parallel and overlap. It
        /// records which pieces replace each split wall and the ordered runs of collinear point
        /// guids. It then updates the wall list and opening parents, merges overlapping runs,
        /// inserts missing run points into room outlines, and swaps room wall references to the
        /// pieces. Walls change during the pair loop, so later pairs see the already shortened
        /// walls.
        /// </summary>
        private static void BreakDownWalls(List<WallModel> wallModels, List<RoomModel> roomModels, List<DoorModel> doorModels, List<WindowModel> windowModels, List<LWindowModel> lWindowModels, List<WallHoleModel> wallholeModels)
        {
            // Maps each split wall to every wall its old segment is now divided into, the split
            // wall itself included.
            Dictionary<WallModel, List<WallModel>> brokenWalls = new Dictionary<WallModel, List<WallModel>>();
            // Each entry lists point guids in order along one straight line.
            List<List<Guid>> pointSequences = new List<List<Guid>>();
            for (int i = 0; i < wallModels.Count; i++)
            {
                WallModel wall1 = wallModels[i];

                for (int j = i + 1; j < wallModels.Count; j++)
                {
                    WallModel wall2 = wallModels[j];
                    if (wall1 == wall2) continue;

                    // The wall with the larger size.x is the one that gets cut.
                    bool wall1Larger = wall1.size.x > wall2.size.x;

                    // The tangent test alone lets parallel but offset walls through. The
                    // shared-point and IsBetween checks below keep only walls that lie on the same
                    // line.
                    if (!Math2D.IsParallel3D(wall1.tangent, wall2.tangent, 2.0f)) continue;

                    PointModel sharedPoint = wall1.GetSharedPoint(wall2);

                    if (sharedPoint != null) //HasSharedPoint
                    {
                        PointModel point1 = sharedPoint.GetOtherPoint(wall1);
                        PointModel point2 = sharedPoint.GetOtherPoint(wall2);
                        // Vector3.Angle gives degrees. Under 2 means both walls leave the shared
                        // point the same way, so one lies along the other; two walls continuing in
                        // line give about 180 and are left alone.
                        float angle = Vector3.Angle((point1.vec - sharedPoint.vec), (point2.vec - sharedPoint.vec));
                        if (angle < 2f)
                        {
                            if (wall1Larger)
                                BreakWallCase1(brokenWalls, wall1, wall2, sharedPoint, point2, pointSequences);
                            else
                                BreakWallCase1(brokenWalls, wall2, wall1, sharedPoint, point1, pointSequences);
                        }
                    }
                    else
                    {
                        Vector2 wall1Start = wall1.start.vec.XZToVector2();
                        Vector2 wall1End = wall1.end.vec.XZToVector2();

                        Vector2 wall2Start = wall2.start.vec.XZToVector2();
                        Vector2 wall2End = wall2.end.vec.XZToVector2();

                        // Each flag is 1 when an endpoint of one wall lies on the other wall's
                        // segment.
                        int w1BetweenW2 = (IsBetween(wall2Start, wall2End, wall1Start)) ? 1 : 0;
                        int w1BetweenW2Other = (IsBetween(wall2Start, wall2End, wall1End)) ? 1 : 0;

                        int w2BetweenW1 = (IsBetween(wall1Start, wall1End, wall2Start)) ? 1 : 0;
                        int w2BetweenW1Other = (IsBetween(wall1Start, wall1End, wall2End)) ? 1 : 0;

                        int sum = w1BetweenW2 + w1BetweenW2Other + w2BetweenW1 + w2BetweenW1Other;

                        // Two or more endpoints on the other segment mean the walls overlap. If
                        // both ends of one wall lie on the other, or neither does, one wall
                        // contains the other (case 2); otherwise each has one end inside the other
                        // (case 3). For wall1 0..6 and wall2 4..10, only wall1's end and wall2's
                        // start are inside, which gives case 3.
                        if (sum >= 2)
                        {
                            if (w1BetweenW2 == w1BetweenW2Other || w2BetweenW1 == w2BetweenW1Other)
                            {
                                if (wall1Larger)
                                    BreakWallCase2(brokenWalls, wall1, wall2, pointSequences);
                                else
                                    BreakWallCase2(brokenWalls, wall2, wall1, pointSequences);
                            }
                            else
                            {
                                BreakWallCase3(brokenWalls, wall1, wall2, w1BetweenW2 == 1, w2BetweenW1 == 1, pointSequences);
                            }
                        }
                    }
                }
            }
            // A split wall whose endpoints collapsed to one guid is dropped from wallModels. Its
            // pieces are added unless they are degenerate or already present by guid.
            foreach (var brokenWall in brokenWalls)
            {
                if (brokenWall.Key.startPointGuid == brokenWall.Key.endPointGuid)
                {
                    var index = wallModels.FindIndex(w => w.guid == brokenWall.Key.guid);
                    wallModels.RemoveAt(index);
                }
                for (int i = 0; i < brokenWall.Value.Count; i++)
                {
                    if (brokenWall.Value[i].startPointGuid == brokenWall.Value[i].endPointGuid) continue;
                    if (!wallModels.Exists(w => w.guid == brokenWall.Value[i].guid))
                        wallModels.Add(brokenWall.Value[i]);
                }
                // Openings hanging on this split wall are moved to the piece that holds them.
                UpdateOpeningParent<DoorModel>(doorModels, brokenWall);
                UpdateOpeningParent<WindowModel>(windowModels, brokenWall);
                UpdateOpeningParent<LWindowModel>(lWindowModels, brokenWall);
                UpdateOpeningParent<WallHoleModel>(wallholeModels, brokenWall);
            }
            // Distinct keeps the first occurrence of each guid, so the order along the line is
            // preserved.
            for (int i = 0; i < pointSequences.Count; i++)
            {
                //remove duplicates
                pointSequences[i] = pointSequences[i].Distinct().ToList();
            }
            // Runs that share a segment are merged. When two consecutive points of run i both
            // appear in run j, run j's points between them are inserted into run i and run j is
            // dropped. For run i [A, D] and run j [A, B, C, D], C and then B are inserted at index
            // 1, giving [A, B, C, D]. A two-point run j holding both points is dropped without
            // inserting anything.
            for (int i = 0; i < pointSequences.Count; i++)
            {
                List<Guid> point1 = pointSequences[i];
                for (int j = pointSequences.Count - 1; j > i; j--)
                {
                    List<Guid> point2 = pointSequences[j];
                    for (int p = 0; p < point1.Count - 1; p++)
                    {
                        if (point2.Contains(point1[p]) == false)
                            continue;

                        int indexInPoint2A = point2.FindIndex(x => x == point1[p]);
                        int indexInPoint2B = point2.FindIndex(x => x == point1[p + 1]);

                        if (indexInPoint2A == -1 || indexInPoint2B == -1)
                            continue;

                        if (point2.Count == 2)
                        {
                            pointSequences.RemoveAt(j);
                            break;
                        }
                        else
                        {
                            int diff = indexInPoint2B - indexInPoint2A;

                            // The two points are already neighbours in run j, so nothing is
                            // inserted and run j is kept.
                            if (Mathf.Abs(diff) == 1) continue;

                            // The sign sets the walk through run j from B's index back toward A's,
                            // so each insert at p + 1 leaves the inner points in line order.
                            int sign = (int)Mathf.Sign(diff);

                            int indexInPoint2Next = indexInPoint2B - sign;

                            while (indexInPoint2Next != indexInPoint2A)
                            {
                                point1.Insert(p + 1, point2[indexInPoint2Next]);
                                indexInPoint2Next -= sign;
                            }
                            pointSequences.RemoveAt(j);
                        }
                    }
                }
            }

            // For each room, every pair of consecutive outline points that lies in one run without
            // being neighbours gets the run's in-between points inserted before the current point.
            // The first pair checked is the last and first points. With outline [P, Q, …] and run
            // [P, M1, M2, Q], M2 and then M1 are inserted at Q's index, giving [P, M1, M2, Q].
            for (int i = 0; i < roomModels.Count; i++)
            {
                RoomModel room = roomModels[i];
                int lastPointIndex = room.pointRefList.Count - 1;
                for (int pointIndex = 0; pointIndex < room.pointRefList.Count; pointIndex++)
                {
                    for (int j = 0; j < pointSequences.Count; j++)
                    {
                        List<Guid> pointSequence = pointSequences[j];
                        int lastPointIndexInSequence = pointSequence.FindIndex(x => x == room.pointRefList[lastPointIndex]);
                        if (lastPointIndexInSequence == -1) continue;

                        int currentPointIndexInSequence = pointSequence.FindIndex(x => x == room.pointRefList[pointIndex]);
                        if (currentPointIndexInSequence == -1) continue;

                        int diff = currentPointIndexInSequence - lastPointIndexInSequence;

                        if (Mathf.Abs(diff) == 1) continue;

                        int sign = (int)Mathf.Sign(diff);

                        int lookupIndex = currentPointIndexInSequence - sign;

                        while (lookupIndex != lastPointIndexInSequence)
                        {
                            room.pointRefList.Insert(pointIndex, pointSequence[lookupIndex]);

                            lookupIndex -= sign;
                        }
                    }
                    // After inserts, pointIndex holds the inserted point next to the previous one,
                    // so the following pairs walk through the new points.
                    lastPointIndex = pointIndex;
                }
                // A room that references a split wall drops it and gains each piece whose two
                // endpoints are both in its outline. Pieces with an end off the outline are not
                // attached.
                foreach (KeyValuePair<WallModel, List<WallModel>> entry in brokenWalls)
                {
                    if (!room.wallRefList.Contains(entry.Key.guid)) continue;

                    room.wallRefList.Remove(entry.Key.guid);

                    for (int j = 0; j < entry.Value.Count; j++)
                    {
                        Guid startPoint = entry.Value[j].startPointGuid;
                        Guid endPoint = entry.Value[j].endPointGuid;

                        if (!room.pointRefList.Contains(startPoint) || !room.pointRefList.Contains(endPoint)) continue;

                        if (room.wallRefList.Contains(entry.Value[j].guid)) continue;

                        room.wallRefList.Add(entry.Value[j].guid);
                    }
                }

                // Finally, any reference to a wall no longer in wallModels is removed from the
                // room.
                for (int j = room.wallRefList.Count - 1; j >= 0; j--)
                {
                    if (wallModels.Exists(w => w.guid == room.wallRefList[j]))
                        continue;

                    room.wallRefList.RemoveAt(j);
                }
            }
        }
        /// <summary>
        /// The walls share an endpoint and the shorter one lies along the longer. The longer wall's
        /// shared end moves to the shorter wall's far end: for longer A–C and shorter A–B, the
        /// longer becomes B–C while the shorter keeps A–B. The run recorded is [C, B, A].
        /// </summary>
        private static void BreakWallCase1(Dictionary<WallModel, List<WallModel>> brokenWalls,WallModel longerWall, WallModel shorterWall, PointModel sharedPoint, PointModel pointToReplace, List<List<Guid>> pointSequences)
        {
            longerWall.ReplacePoint(sharedPoint, pointToReplace, true);

            List<Guid> pointSequence = new List<Guid>()
            {
                pointToReplace.GetOtherPointGuid(longerWall), pointToReplace.guid, sharedPoint.guid
            };
            pointSequences.Add(pointSequence);

            List<WallModel> brokenWallResult = new List<WallModel>() { longerWall, shorterWall };
            AddToBrokenWallHelper(brokenWalls, longerWall, brokenWallResult);
        }
        /// <summary>
        /// The shorter wall lies wholly inside the longer one. For longer (0,0)→(10,0) and shorter
        /// (6,0)→(3,0), the shorter end nearer the longer start is (3,0), so the longer becomes
        /// (0,0)→(3,0). A new wall (10,0)→(6,0) takes the longer wall's size.z and size.y, the
        /// shorter wall keeps the middle, and the run is [0, 3, 6, 10] along x.
        /// </summary>
        private static void BreakWallCase2(Dictionary<WallModel, List<WallModel>> brokenWalls, WallModel longerWall, WallModel shorterWall, List<List<Guid>> pointSequences)
        {
            //Wall1---------------->
            //Wall2------------->
            float sharedPointStartDist = (longerWall.start.vec - shorterWall.start.vec).sqrMagnitude;
            float sharedPointEndDist = (longerWall.start.vec - shorterWall.end.vec).sqrMagnitude;

            var isStart = sharedPointStartDist < sharedPointEndDist;

            PointModel extraPoint = isStart ? shorterWall.start : shorterWall.end;
            PointModel sharedPoint = !isStart ? shorterWall.start : shorterWall.end;
            PointModel newStartPoint = longerWall.end;

            longerWall.SetEndPoint(extraPoint, false);
            longerWall.Refresh();
            WallModel newWall = new WallModel(newStartPoint, sharedPoint, longerWall.size.z, longerWall.size.y);


            List<Guid> pointSequence = new List<Guid>()
            {
                longerWall.startPointGuid, longerWall.endPointGuid, sharedPoint.guid, newStartPoint.guid
            };
            pointSequences.Add(pointSequence);

            List<WallModel> brokenWallResult = new List<WallModel>() { longerWall, shorterWall, newWall };
            AddToBrokenWallHelper(brokenWalls, longerWall, brokenWallResult);

        }
        /// <summary>
        /// Partial overlap: start1 and start2 say which end of each wall lies on the other. For
        /// wall1 0..6 and wall2 4..10, wall1 becomes 0..4 and wall2 becomes 6..10. A new wall spans
        /// 6..4 with wall1's size.z and size.y, and the run is [0, 4, 6, 10].
        /// </summary>
        private static void BreakWallCase3(Dictionary<WallModel, List<WallModel>> brokenWalls, WallModel wall1, WallModel wall2, bool start1, bool start2, List<List<Guid>> pointSequences)
        {
            PointModel newStartPoint = start1 ? wall1.start : wall1.end;
            PointModel sharedPoint = start2 ? wall2.start : wall2.end;

            wall1.ReplacePoint(newStartPoint, sharedPoint, true);
            wall2.ReplacePoint(sharedPoint, newStartPoint, true);

            var newWall = new WallModel(newStartPoint, sharedPoint, wall1.size.z, wall1.size.y);

            List<Guid> pointSequence = new List<Guid>()
            {
                sharedPoint.GetOtherPointGuid(wall1),
                sharedPoint.guid,
                newStartPoint.guid,
                newStartPoint.GetOtherPointGuid(wall2)
            };
            pointSequences.Add(pointSequence);

            List<WallModel> brokenWallResult = new List<WallModel>() { wall1, wall2, newWall };
            // Both walls are keys for the same result list, and when neither key existed before,
            // both entries hold that one list instance.
            AddToBrokenWallHelper(brokenWalls, wall1, brokenWallResult);
            AddToBrokenWallHelper(brokenWalls, wall2, brokenWallResult);
        }
        /// <summary>
        /// Adds walls to an existing entry without duplicates, or stores the given list itself
        /// under a new key.
        /// </summary>
        private static void AddToBrokenWallHelper(Dictionary<WallModel, List<WallModel>> brokenWalls, WallModel wallModelKey, List<WallModel> wallModelValue)
        {
            if (brokenWalls.ContainsKey(wallModelKey))
            {
                for (int i = 0; i < wallModelValue.Count; i++)
                {
                    if (brokenWalls[wallModelKey].Contains(wallModelValue[i]) == false)
                        brokenWalls[wallModelKey].Add(wallModelValue[i]);
                }

            }
            else
            {
                brokenWalls.Add(wallModelKey, wallModelValue);
            }
        }
        /// <summary>
        /// An opening on the split wall moves to the first piece whose IsInsideWall accepts its XZ
        /// position; if no piece does, its parent stays the split wall's guid. The split wall is
        /// itself among its pieces, so it can be chosen again.
        /// </summary>
        private static void UpdateOpeningParent<T>(List<T> models, KeyValuePair<WallModel, List<WallModel>> brokenWall) where T : IOpeningModel
        {
            //Update all the openings
            for (int j = 0; j < models.Count; j++)
            {
                if (!models[j].parentIdList.Contains(brokenWall.Key.guid)) continue;

                for (int k = 0; k < brokenWall.Value.Count; k++)
                {
                    if (!brokenWall.Value[k].IsInsideWall(models[j].position.XZToVector2()))
                        continue;

                    int wallIndex = models[j].parentIdList.FindIndex(id => id == brokenWall.Key.guid);

                    models[j].parentIdList[wallIndex] = brokenWall.Value[k].guid;

                    break;
                }
            }
        }
        /// <summary>
        /// For every room with at least two walls, walks its ordered outline and cuts it into runs
        /// of points heading the same way. Each run's inner points are placed back on a straight
        /// line, and the last run ends at the first point.
        /// </summary>
        private static void StraigtenWalls(List<RoomModel> roomModels, List<WallModel> wallModels)
        {
            foreach (RoomModel room in roomModels)
            {
                if (room.wallRefList == null || room.wallRefList.Count <= 1) continue;

                List<WallModel> roomWallModels = wallModels.Where(w => room.wallRefList.Contains(w.guid)).ToList();
                List<PointModel> pointModels = GetPointSequenceInRoom(room, roomWallModels);

                List<PointModel> pointLine = new List<PointModel>();
                float lastAngle = 360;
                // This first entry is cleared again at i == 0, where StraightenWall returns at
                // once for a single point.
                pointLine.Add(pointModels[0]);
                for (int i = 0; i < pointModels.Count; i++)
                {
                    int next = (i + 1) % pointModels.Count;
                    // Heading of the edge from point i to the next, in degrees around the up axis
                    // measured from +Z; the modulo closes the loop from the last point back to the
                    // first.
                    float angle = Vector3.SignedAngle(Vector3.forward, pointModels[next].vec - pointModels[i].vec, Vector3.up);
                    // A run of points continues while the edge heading changes by 5 degrees or
                    // less. A larger turn closes the run and straightens it onto the line from its
                    // first point to the corner. The first edge always begins a run.
                    if (i == 0 || Mathf.Abs(Mathf.DeltaAngle(lastAngle, angle)) > 5f)
                    {
                        //When the angle changes straighten out the wall
                        StraightenWall(pointLine, pointModels[i].vec);
                        pointLine.Clear();
                    }
                    pointLine.Add(pointModels[i]);
                    lastAngle = angle;
                }

                //And finish up the starting point with the straightenized line
                StraightenWall(pointLine, pointModels[0].vec);
            }
        }
        /// <summary>
        /// Keeps the run's first point and endPos fixed and slides every other run point onto the
        /// straight segment between them, at the same share of the run's path length. For (0,0) and
        /// (1,0.02) ending at (2,0) in the XZ plane, the path is about 2.0004 against a straight 2,
        /// so the middle point moves to (1,0). A run that is already straight returns early.
        /// </summary>
        private static void StraightenWall(List<PointModel> pointLine, Vector3 endPos)
        {
            if (pointLine.Count <= 1) return;

            Vector3 point1Vec = pointLine[0].vec;
            Vector3 direction = (endPos - point1Vec).normalized;
            float totalLength = (endPos - point1Vec).magnitude;

            float summedLength = Vector3.Distance(pointLine.Last().vec, endPos);
            for (int i = 1; i < pointLine.Count; i++)
            {
                summedLength += Vector3.Distance(pointLine[i].vec, pointLine[i - 1].vec);
            }
            if (Mathf.Approximately(summedLength, totalLength)) return;

            float currentLength = 0;
            for (int i = 1; i < pointLine.Count; i++)
            {
                currentLength += Vector3.Distance(pointLine[i].vec, pointLine[i - 1].vec);
                float ratio = currentLength / summedLength;

                pointLine[i].SetPosition(point1Vec + direction * (ratio * totalLength));
            }
        }
        /// <summary>
        /// Finds a closed loop through the room's walls by depth-first search from walls[0], then
        /// turns it into an ordered list of points, one per wall, starting at a real corner. It
        /// needs at least two walls.
        /// </summary>
        private static List<PointModel> GetPointSequenceInRoom(RoomModel room, List<WallModel> walls)
        {
            PointModel startPoint = walls[0].start;
            PointModel lastPoint = startPoint;
            WallModel last = null;
            // Maps each reached wall to the wall walked just before it, overwriting the entry if
            // the wall is reached again; walls[0] maps to null.
            Dictionary<WallModel, WallModel> visited = new Dictionary<WallModel, WallModel>();
            // The wall at whose end each stacked wall was found.
            Dictionary<WallModel, WallModel> foundAt = new Dictionary<WallModel, WallModel>();
            List<WallModel> stack = new List<WallModel>();
            stack.Add(walls[0]);
            while (stack.Count > 0)
            {
                // The last stacked wall is taken first, which makes the search depth-first.
                WallModel currentWall = stack.Last();
                stack.Remove(currentWall);
                // After a dead end, however long, the walk goes on from the wall this one was
                // found at.
                if (last != null && foundAt[currentWall] != last)
                {
                    last = foundAt[currentWall];
                    lastPoint = last.GetSharedPoint(currentWall);
                }

                if (visited.ContainsKey(currentWall))
                {
                    visited[currentWall] = last;
                }
                else
                {
                    visited.Add(currentWall, last);
                }
                last = currentWall;
                // The walk moves to the wall's far end, and reaching the starting point closes the
                // loop.
                lastPoint = lastPoint.GetOtherPoint(currentWall);

                if (lastPoint == startPoint)
                {
                    break;
                }

                // Unvisited walls touching the new end are pushed onto the stack.
                List<WallModel> neighbors = walls.FindAll(w => w.Contains(lastPoint) && !visited.ContainsKey(w));
                foreach (WallModel neighbor in neighbors)
                {
                    foundAt[neighbor] = currentWall;
                }
                stack.AddRange(neighbors);

            }

            stack.Clear();
            // Following visited from the final wall back to walls[0], whose entry is null, yields
            // the loop's walls in reverse walk order.
            while (last != null)
            {
                stack.Add(last);
                last = visited[last];
            }
            List<PointModel> pointSequence = new List<PointModel>();
            // The walk starts from the end of stack[0] that is not shared with stack[1], and each
            // step takes the far end of the next wall. Each wall therefore contributes the point
            // where it meets its successor.
            PointModel secondPoint = stack[0].GetSharedPoint(stack[1]);
            lastPoint = secondPoint.GetOtherPoint(stack[0]);

            foreach (WallModel w in stack)
            {
                lastPoint = lastPoint.GetOtherPoint(w);
                pointSequence.Add(lastPoint);
            }

            int anchorIndex = 0;
            int lookupIndex = 0;
            int previousIndex = pointSequence.Count - 1;
            for (; lookupIndex < pointSequence.Count; lookupIndex++)
            {
                int nextLookupIndex = (lookupIndex + 1) % pointSequence.Count;
                float angle = Vector3.Angle(pointSequence[previousIndex].vec - pointSequence[lookupIndex].vec, pointSequence[nextLookupIndex].vec - pointSequence[lookupIndex].vec);
                // A point whose two edges meet at 175 degrees or less is a real corner; 180 would
                // be a straight continuation.
                if (angle <= 175f)
                {
                    anchorIndex = lookupIndex;
                    break;
                }
                previousIndex = lookupIndex;
            }
            // If the corner is at index 0, the order is kept. Otherwise the list is reversed and
            // rotated to start at the corner, so [a, b, c, d] with corner c becomes [c, b, a, d].
            // Starting on a corner means StraigtenWalls does not end a straight run in the middle
            // of an edge.
            if (anchorIndex > 0)
            {
                pointSequence.Reverse();
                PointModel[] part1 = pointSequence.Take(pointSequence.Count - 1 - anchorIndex).ToArray();
                PointModel[] part2 = pointSequence.Skip(pointSequence.Count - 1 - anchorIndex).ToArray();
                pointSequence.Clear();
                pointSequence.AddRange(part2);
                pointSequence.AddRange(part1);
            }
            return pointSequence;
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// True when value equals an endpoint, or lies on the ray from p1 toward p2 no farther than
        /// p2. For p1 (0,0) and p2 (4,0), (2,0) gives true, (-1,0) fails the dot test, and (5,0)
        /// fails the length test.
        /// </summary>
        private static bool IsBetween(Vector2 p1, Vector2 p2, Vector2 value)
        {
            if (p1 == value || p2 == value) return true;

            Vector2 p1ToValue = value - p1;
            Vector2 p1ToP2 = p2 - p1;

            if (!Math2D.IsParallel(p1ToValue, p1ToP2)) return false;

            if (Vector2.Dot(p1ToValue, p1ToP2) <= 0) return false;

            if (p1ToValue.sqrMagnitude > p1ToP2.sqrMagnitude) return false;

            return true;
        }
        #endregion

    }
}
