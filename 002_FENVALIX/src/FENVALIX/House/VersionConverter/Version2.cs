/*
 * Parses one house JSON and a set of room JSONs, then serves flattened views of the room geometry.
 * Init must run first: it parses every room, sorts the rooms by their room_data guid and derives
 * the scale from the house's 2d_data. The three getters concatenate one array per room (2D points,
 * 2D lines, 3D walls) in that sorted order. The static ExtractRoomList works on its own, reading
 * only the room id list from a house JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace FENVALIX.House.VersionConverter
{
    public class Version2
    {
        public JObject houseObject { get; private set; }
        public JObject[] roomObjects { get; private set; }
        public float scale { get; private set; }

        public void Init(string houseJson, string[] roomJson)
        {
            houseObject = JObject.Parse(houseJson);
            roomObjects = new JObject[roomJson.Length];
            for (int i = 0; i < roomJson.Length; i++)
            {
                roomObjects[i] = JObject.Parse(roomJson[i]);
            }
            // Every room must carry room_data.guid; sorting on it makes room order, and so the
            // order of every getter's result, independent of the order of roomJson.
            Array.Sort(roomObjects, (r1, r2) => { return r1["room_data"].Value<string>("guid").CompareTo(r2["room_data"].Value<string>("guid")); });
            // For example, a 2d_data.scale of 500 gives a scale of 0.5.
            scale = houseObject["2d_data"].Value<float>("scale") * 0.001f;
        }

        public List<JToken> GetAllPoints()
        {
            List<JToken> allPoints = new List<JToken>();
            for (int i = 0; i < roomObjects.Length; i++)
            {
                // Entries are kept as they are, so an entry shared by two rooms appears twice in
                // the result.
                allPoints.AddRange(roomObjects[i]["2d_data"]["points"].ToArray());
            }
            return allPoints;
        }

        public List<JToken> GetAllLines()
        {
            List<JToken> allLines = new List<JToken>();
            for (int i = 0; i < roomObjects.Length; i++)
            {
                allLines.AddRange(roomObjects[i]["2d_data"]["lines"].ToArray());
            }
            return allLines;
        }

        public List<JToken> GetAllWalls()
        {
            List<JToken> allWalls = new List<JToken>();
            for (int i = 0; i < roomObjects.Length; i++)
            {
                allWalls.AddRange(roomObjects[i]["3d_data"]["walls"].ToArray());
            }
            return allWalls;
        }

        public static List<string> ExtractRoomList(string json)
        {
            List<string> roomIds = new List<string>();
            try
            {
                JObject job = JObject.Parse(json);
                // Any exception from parsing or reading the token is caught below, so a bad house
                // JSON yields an empty list instead of an error.
                JArray roomIdsArray = job.SelectToken("house_data.floorplan_room_list").Value<JArray>();
                roomIds.AddRange(roomIdsArray.Select(p => p.ToString()).ToArray());
            }
            catch (System.Exception e)
            {
                Debug.Log("Error extracting room list: " + e.Message);
            }
            return roomIds;
        }

    }
}
