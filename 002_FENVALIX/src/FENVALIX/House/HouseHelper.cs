/*
 * Static queries and bulk edits over the controllers held by the house. They cover summed room and
 * wall areas, an axis-aligned box around the walls, and point-in-room lookups that lead to a
 * room's floor or ceiling. They also cover wall surface areas per surface or per room, and a
 * house-wide height change. Every method except GetWallSurfaceArea reads House.instance directly.
 * The location lookups take an XZ point and return null when no room contains it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FENVALIX.House
{

    public class HouseHelper
    {
        public static float GetTotalAreaInnerSize()
        {
            // Sums areaInnerSize over all rooms; the result is 0 when there are no rooms.
            List<Room> rooms = House.instance.GetControllers<Room>();

            float area = 0f;
            for (int i = 0; i < rooms.Count; ++i)
            {
                RoomModel roomModel = rooms[i].GetModel<RoomModel>();
                area += roomModel.areaInnerSize;
            }
            return area;
        }

        public static float GetTotalAreaMiddleSize()
        {
            List<Room> rooms = House.instance.GetControllers<Room>();

            float area = 0f;
            for (int i = 0; i < rooms.Count; ++i)
            {
                RoomModel roomModel = rooms[i].GetModel<RoomModel>();
                area += roomModel.areaMiddleSize;
            }
            return area;
        }

        public static float GetTotalAreaOuterSize()
        {
            // The outer area is the inner total plus the polygon area of each wall's edge points.
            // For example, rooms totalling 20 plus wall footprints totalling 3 give 23.
            float area = GetTotalAreaInnerSize();

            List<Wall> walls = House.instance.GetControllers<Wall>();
            for (int i = 0; i < walls.Count; ++i)
            {
                WallModel wallModel = walls[i].GetModel<WallModel>();
                area += Math2D.CalculatePolygonArea(wallModel.listEdgePoints.ToArray());
            }
            return area;

        }

        public static Bounds GetBounds()
        {
            List<Wall> walls = House.instance.GetControllers<Wall>();

            Vector2 x;
            Vector2 y;
            Vector2 z;

            // x and z keep their minimum in .x and their maximum in .y, seeded at 1000 and -1000
            // so the first wall replaces both. y runs from 0 up to the tallest wall. With no walls
            // the seeds remain, and the size is -2000 on x and z.
            x.x = z.x = 1000f;
            x.y = z.y = -1000f;
            y.x = y.y = 0f;
            foreach (Wall wall in walls)
            {
                WallModel wallModel = wall.GetModel<WallModel>();
                // Only each wall's position feeds the box, so any part of a wall that extends
                // beyond its position is not included.
                Vector3 pos = wallModel.position;
                x.x = Mathf.Min(pos.x, x.x);
                x.y = Mathf.Max(pos.x, x.y);
                z.x = Mathf.Min(pos.z, z.x);
                z.y = Mathf.Max(pos.z, z.y);

                y.y = Mathf.Max(wallModel.size.y, y.y);
            }

            // For example, walls at x 1 and 5 and z 0 and 4, with the tallest 2.8 high, give a
            // center of (3, 1.4, 2) and a size of (4, 2.8, 4).
            Vector3 center = new Vector3((x.x + x.y) * 0.5f, (y.x + y.y) * 0.5f, (z.x + z.y) * 0.5f);
            Vector3 size = new Vector3(x.y - x.x, y.y - y.x, z.y - z.x);

            Bounds bounds = new Bounds(center, size);
            return bounds;
        }

        public static Room GetRoomFromLocation(Vector2 position)
        {
            List<Room> rooms = House.instance.GetControllers<Room>();
            for (int i = 0; i < rooms.Count; ++i)
            {
                // Each room's polygon comes from its PointModel children mapped to XZ. The first
                // room in list order that contains the point is returned, so overlapping rooms
                // resolve to the earlier one.
                Vector2[] pts = rooms[i].GetModel<RoomModel>().GetChildren<PointModel>().Select(point => HouseMath.ToVectorXZ(point.vec)).ToArray();
                if (HouseMath.ContainsPoint(position, pts))
                {
                    return rooms[i];
                }
            }
            return null;
        }

        public static Floor GetFloorFromLocation(Vector2 position)
        {
            Room room = GetRoomFromLocation(position);
            if (room == null)
            {
                return null;
            }
            return House.instance.GetController<Floor>(room.GetModel<RoomModel>().floorRef);
        }

        public static Ceiling GetCeilingFromLocation(Vector2 position)
        {
            Room room = GetRoomFromLocation(position);
            if (room == null)
            {
                return null;
            }

            return House.instance.GetController<Ceiling>(room.GetModel<RoomModel>().ceilingRef);
        }


        public static float GetWallSurfaceArea(WallSurface wallSurface, bool getOtherAlignedWallSurface = false)
        {
            float surfaceArea = wallSurface.GetSurfaceArea();

            // With the flag set, aligned surfaces are gathered in both directions (-1, then 1)
            // into one list, and their areas are added to this surface's own area.
            if (getOtherAlignedWallSurface)
            {
                Wall wall = wallSurface.parent.GetController<Wall>();

                List<WallSurface> wallSurfaces = new List<WallSurface>();
                wallSurface.GetOtherAlignedWallSurfaces(wall.GetModel<WallModel>(), wallSurface.side, -1, ref wallSurfaces);
                wallSurface.GetOtherAlignedWallSurfaces(wall.GetModel<WallModel>(), wallSurface.side, 1, ref wallSurfaces);

                for (int i = 0; i < wallSurfaces.Count; ++i)
                {
                    surfaceArea += wallSurfaces[i].GetSurfaceArea();
                }
            }

            return surfaceArea;

        }

        public static float GetWallSurfaceAreaByRoom(Guid roomGuid)
        {
            List<WallSurface> wallSurfaces = GetWallSurfacesByRoom(roomGuid);

            float totalArea = 0;
            // GetWallSurfacesByRoom returns null for an unknown room or for a room without walls;
            // both cases give an area of 0.
            if (wallSurfaces == null)
            {
                return totalArea;
            }
            for (int i = 0; i < wallSurfaces.Count; ++i)
            {
                totalArea += wallSurfaces[i].GetSurfaceArea();
            }
            return totalArea;
        }


        public static List<WallSurface> GetWallSurfacesByRoom(Guid roomGuid)
        {
            Room room = House.instance.GetController<Room>(roomGuid);
            if (room == null)
            {
                return null;
            }
            RoomModel roomModel = room.GetModel<RoomModel>();
            List<Wall> walls = House.instance.GetControllers<Wall>(roomModel.wallRefList);
            if (walls == null || walls.Count == 0)
            {
                return null;
            }
            // One surface per wall in wallRefList, each taken from that wall's view for this room.
            List<WallSurface> wallSurfaces = new List<WallSurface>();
            for (int i = 0; i < walls.Count; ++i)
            {
                WallView wallView = walls[i].GetView<WallView>();
                WallSurface wallSurface = wallView.GetSurfaceInRoom(roomModel);
                wallSurfaces.Add(wallSurface);
            }
            return wallSurfaces;
        }

        /// <summary>
        /// 设置整个house的高度
        /// </summary>
        /// <param name="height"></param>
        /// <param name="needRefresh"></param>
        public static void SetHouseHeight(float height, bool needRefresh = true)
        {
            List<Wall> walls = House.instance.GetControllers<Wall>();
            for(int i=0;i < walls.Count; ++i)
            {
                // needRefresh is passed on to every wall's SetHeight. Ceilings only get
                // heightFromGround set, with no refresh step of their own.
                walls[i].GetModel<WallModel>().SetHeight(height, needRefresh, true);
            }
            List<Ceiling> ceilings = House.instance.GetControllers<Ceiling>();
            for (int i = 0; i < ceilings.Count; ++i)
            {
                ceilings[i].GetModel<CeilingModel>().heightFromGround = height;
            }
            
        }
    }

}
