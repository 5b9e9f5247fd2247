using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

namespace FENVALIX.House
{
	public class HouseMath
	{
		public const float SquareMeterToSquareFeet = 10.76391f;

		/// <summary>
		/// Picks the mouse point on the y=0 plane. Returns Vector3.zero when the ray is parallel to
		/// the plane or points away from it, which looks the same as a hit at the origin.
		/// </summary>
		public static Vector3 GetHitPositionOnTheGround(Camera cam){
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			Plane plane = new Plane(Vector3.up, Vector3.zero);
			float dist = 0f;
			if(plane.Raycast(ray, out dist)){
				Vector3 pos = ray.GetPoint(dist);
				return pos;
			}else{
				return Vector3.zero;
			}
		}

		/// <summary>
		/// Same as above, but on the horizontal plane at the given height.
		/// </summary>
		public static Vector3 GetHitPositionAtHeight(Camera cam, float height = 0f){
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			Plane plane = new Plane(Vector3.up, new Vector3(0,height,0));
			float dist = 0f;
			if(plane.Raycast(ray, out dist)){
				Vector3 pos = ray.GetPoint(dist);
				return pos;
			}else{
				return Vector3.zero;
			}
		}


		/// <summary>
		/// Even-odd test: counts edges crossed by a ray toward +x, and an odd count means inside.
		/// The half-open y test counts a vertex on the ray once and skips horizontal edges, so the
		/// division never sees zero.
		/// </summary>
		public static bool ContainsPoint (Vector2 p, Vector2[] polygonPoints) {
			var j = polygonPoints.Length - 1;
			var inside = false;
			for (int i = 0; i < polygonPoints.Length; j = i++) {
				var pi = polygonPoints[i];
				var pj = polygonPoints[j];
				if (((pi.y <= p.y && p.y < pj.y) || (pj.y <= p.y && p.y < pi.y)) &&
					(p.x < (pj.x - pi.x) * (p.y - pi.y) / (pj.y - pi.y) + pi.x))
					inside = !inside;
			}
			return inside;
		}

		/// <summary>
		/// Length times the cosine of the angle is the distance along the line. Example: start
		/// (0,0), end (4,0) and position (3,2) give 3, so the result is (3,0). With isLineSegment
		/// the distance is clamped to [0, length]. A zero-length line returns the start point.
		/// </summary>
		public static Vector2 GetProjectionPointOnLine(Vector2 position, Vector2 lineStartPoint, Vector2 lineEndPoint, bool isLineSegment = false) {
			Vector2 lineVector = lineEndPoint - lineStartPoint;
			Vector2 linePointsToPosition = position - lineStartPoint;
			float angle = Vector2.SignedAngle(lineVector, linePointsToPosition);
			float sideVertexAdjacent = linePointsToPosition.magnitude * Mathf.Cos(angle * Mathf.Deg2Rad);

			if (isLineSegment) {
				sideVertexAdjacent = Mathf.Clamp(sideVertexAdjacent, 0, lineVector.magnitude);
			}
			return lineStartPoint + lineVector.normalized * sideVertexAdjacent;
		}

		/// <summary>
		/// Convert a vector to using only x and z axis.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static Vector2 ToVectorXZ(Vector3 vec){
			return new Vector2(vec.x,vec.z);
		}

		/// <summary>
		/// Convert a vector to using only x and z axis, where x stays at x and z goes to y.
		/// New vector will have a y axis set as parameter (0 by default).
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static Vector3 FromVectorXZ (Vector2 vec, float yAxis = 0f) {
			return new Vector3(vec.x,yAxis,vec.y);
		}

	}
}
