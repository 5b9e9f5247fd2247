using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Puts a corner window on the right-angled corner nearest the pointer on the wall under it, at
    /// heightToFloor. DoDrag returns the two walls of the corner, or null when there is none.
    /// </summary>
    public class DragOnTheWallCornerBehavior : DragOnTheWallBehavior
    {
        public DragOnTheWallCornerBehavior(Transform transform) : base(transform)
        {
        }

        public override object DoDrag()
        {
            RaycastHit hit;
            Wall wall = GetWallUnderPointer(out hit);
            if (wall == null)
            {
                return null;
            }

            WallModel[] lWall = wall.GetModel<WallModel>().GetLWall(hit.point);
            if (lWall == null)
            {
                return null;
            }

            Wall[] walls = new Wall[2];
            for (int i = 0; i < walls.Length; i++)
            {
                walls[i] = House.instance.GetController<Wall>(lWall[i].guid);
            }

            PointModel corner = lWall[0].GetSharedPoint(lWall[1]);
            Vector3 position = corner.vec;
            position.y = heightToFloor;
            _transform.position = position;
            _transform.rotation = Quaternion.LookRotation(corner.GetOtherPoint(lWall[1]).vec - corner.vec, Vector3.up);
            return walls;
        }
    }
}
