/*
 * Describes a room as guid references to its points, walls, floor and ceiling, plus a dictionary
 * of the child models themselves grouped by type. Refresh derives state from those children: the
 * centre position from the points, three areas from the walls and outline, then it refreshes the
 * floor and ceiling. Setters and child changes announce themselves through SendDataChanged, while
 * derived values are JsonIgnored or written to backing fields and announced together. Children
 * must be added before Refresh or SetPosition, which read only the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.House
{
	[JsonObject( MemberSerialization.OptOut )]
	public class RoomModel : IModel
	{
		public const string ROOM_NAME_CHANGE_EVENT = "room_name_change_event";
		public const string ROOM_TYPE_CHANGE_EVENT = "room_type_change_event";
		public const string ROOM_POSITION_CHANGE_EVENT = "room_position_change_event";
		public const string ROOM_CHILDREN_CHANGE_EVENT = "room_children_change_event";
		public const string ROOM_INNER_AREA_CHANGE_EVENT = "room_inner_area_change_event";
		public const string ROOM_MIDDLE_AREA_CHANGE_EVENT = "room_middle_area_change_event";
		public const string ROOM_OUTER_AREA_CHANGE_EVENT = "room_outer_area_change_event";
		public const string ROOM_POINTS_CHANGE_EVENT = "room_points_change_event";
		public const string ROOM_WALLS_CHANGE_EVENT = "room_walls_change_event";
		public const string ROOM_FLOOR_CHANGE_EVENT = "room_floor_change_event";
		public const string ROOM_CEILING_CHANGE_EVENT = "room_ceiling_change_event";

		private string _displayName;
		private string _type;
		
		[JsonIgnore]
		public Vector3 position { get; private set; }
		
		private float _areaInnerSize;
		public float areaInnerSize
		{
			get
			{
				return _areaInnerSize;
			}
			set
			{
				_areaInnerSize = value;
				SendDataChanged( ROOM_INNER_AREA_CHANGE_EVENT, value );
			}
		}

		private float _areaMiddleSize;
		public float areaMiddleSize
		{
			get
			{
				return _areaMiddleSize;
			}
			set
			{
				_areaMiddleSize = value;
				SendDataChanged( ROOM_MIDDLE_AREA_CHANGE_EVENT, value );
			}
		}

		private float _areaOuterSize;
		public float areaOuterSize
		{
			get
			{
				return _areaOuterSize;
			}
			set
			{
				_areaOuterSize = value;
				SendDataChanged( ROOM_OUTER_AREA_CHANGE_EVENT, value );
			}
		}

		//Point
		private List<Guid> _pointRefList = new List<Guid>();
		public List<Guid> pointRefList
		{
			get
			{
				return _pointRefList;
			}

			set
			{
				if( _pointRefList != value )
				{
					_pointRefList = value;
					SendDataChanged( ROOM_POINTS_CHANGE_EVENT, value );
				}
			}
		}

		//Wall
		private List<Guid> _wallRefList = new List<Guid>();
		public List<Guid> wallRefList
		{
			get
			{
				return _wallRefList;
			}

			set
			{
				if( _wallRefList != value )
				{
					_wallRefList = value;
					SendDataChanged( ROOM_WALLS_CHANGE_EVENT, value );
				}
			}
		}

		//Floor
		private Guid _floorRef;
		public Guid floorRef
		{
			get
			{
				return _floorRef;
			}
			set
			{
				if( _floorRef != value )
				{
					_floorRef = value;
					SendDataChanged( ROOM_FLOOR_CHANGE_EVENT, value );
				}
			}
		}

		//Ceiling
		private Guid _ceilingRef;
		public Guid ceilingRef
		{
			get
			{
				return _ceilingRef;
			}

			set
			{
				if( _ceilingRef != value )
				{
					_ceilingRef = value;
					SendDataChanged( ROOM_CEILING_CHANGE_EVENT, value );
				}
			}
		}

		[JsonIgnore]
		public List<Vector3> innerPoints { get; private set; }

		//Children
		private Dictionary<Type, List<IModel>> _childrenIdDic = new Dictionary<Type, List<IModel>>();
		
		public RoomModel() { }

		public RoomModel( string displayName, string type, List<Guid> pointList, List<Guid> wallList, Guid parentId )
		{
			_displayName = displayName;
			_type = type;

			// This overload stores references only; no children are added and nothing is
			// refreshed.
			_pointRefList = pointList;
			_wallRefList = wallList;

			if( parentId != Guid.Empty ) {
				_parentIdList.Add( parentId );
			}
		}

		public RoomModel( string displayName, string type, List<PointModel> pointList, List<WallModel> wallList, Guid parentId, bool needRefresh = true )
		{
			_displayName = displayName;
			_type = type;
			
			// The ref lists are built from the models' guids, while the models themselves go into
			// the children dictionary.
			_pointRefList = pointList.Select( point => point.guid ).ToList();
			_wallRefList = wallList.Select( wall => wall.guid ).ToList();

			AddChildren( pointList );
			AddChildren( wallList );

			// Passing needRefresh false skips the position and area calculation, leaving them at
			// defaults until Refresh is called.
			if( needRefresh )
			{
				Refresh();
			}
			
			if( parentId != Guid.Empty ) {
				_parentIdList.Add( parentId );
			}
		}

		public override string NAME { get { return "Room"; } }

		public override Type ControllerType { get { return typeof( Room ); } }

		public string displayName 
		{
			get
			{
				return _displayName;
			}
			set
			{
				_displayName = value;
				SendDataChanged( ROOM_NAME_CHANGE_EVENT, value );
			}
		}

		public string type
		{
			get
			{
				return _type;
			}

			set
			{
				_type = value;
				SendDataChanged( ROOM_TYPE_CHANGE_EVENT, value );
			}
		}

		public void AddChild<T>( T child ) where T : IModel
		{
			var type = typeof( T );

			if( _childrenIdDic.ContainsKey( type ) == true ) {
				// Duplicates are not checked; adding the same child twice stores it twice.
				_childrenIdDic[type].Add( child );
			}
			else
			{
				_childrenIdDic.Add( type, new List<IModel> { child } );
			}

			SendDataChanged( ROOM_CHILDREN_CHANGE_EVENT, _childrenIdDic );
		}

		public void AddChildren<T>( List<T> childrenIdList ) where T : IModel
		{
			var type = typeof( T );

			if( _childrenIdDic.ContainsKey( type ) == true ) {
				_childrenIdDic[type].AddRange( childrenIdList.Cast<IModel>());
			}
			else {
				_childrenIdDic.Add( type, childrenIdList.Cast<IModel>().ToList() );
			}

			SendDataChanged( ROOM_CHILDREN_CHANGE_EVENT, _childrenIdDic );
		}

		public void RemoveChild<T>( T child ) where T : IModel
		{
			RemoveChild<T>( child.guid );
		}

		public void RemoveChild<T>( Guid childGuid ) where T : IModel
		{
			var type = typeof( T );

			if( _childrenIdDic.ContainsKey( type ) == false ) {
				return;
			}

			// Only the first child with that guid is removed, and no event fires when none
			// matches.
			int index = _childrenIdDic[type].FindIndex( ( model ) => {
				return model.guid == childGuid;
			});

			if( index < 0 ) {
				return;
			}

			_childrenIdDic[type].RemoveAt( index );
			SendDataChanged( ROOM_CHILDREN_CHANGE_EVENT, _childrenIdDic );
		}

		public void RemoveChildren<T>( List<T> childrenIdList ) where T : IModel
		{
			var type = typeof( T );

			if( _childrenIdDic.ContainsKey( type ) == false ) {
				return;
			}

			// Each item removes at most one match; the event fires once at the end, even when
			// nothing was found.
			foreach( var removeItem in childrenIdList )
			{
				int index = _childrenIdDic[type].FindIndex( ( model ) => {
					return model.guid == removeItem.guid;
				});

				if( index >= 0 )
				{
					_childrenIdDic[type].RemoveAt( index );
				}
			}

			SendDataChanged( ROOM_CHILDREN_CHANGE_EVENT, _childrenIdDic );
		}

		public T GetChild<T>( Guid guid ) where T : IModel
		{
			var type = typeof( T );

			if( _childrenIdDic.ContainsKey( type ) == false ) {
				return null;
			}

			return _childrenIdDic[type].Find( ( model ) => {
				return model.guid == guid;
			} ) as T;
		}

		public List<T> GetChildren<T>()
		{
			var type = typeof( T );

			if( _childrenIdDic.ContainsKey( type ) == false ) {
				return null;
			}

			// Returns a new list, so changing it does not alter the room's children; null comes
			// back only when no list for T exists.
			return _childrenIdDic[type].Cast<T>().ToList();
		}

		public void SetChildren<T>( List<T> childrenIdList ) where T : IModel
		{
			var type = typeof( T );

			if( _childrenIdDic.ContainsKey( type ) == true )
			{
				// The list for T is replaced, not merged.
				_childrenIdDic[type] = childrenIdList.Cast<IModel>().ToList();
			}
			else
			{
				_childrenIdDic.Add( type, childrenIdList.Cast<IModel>().ToList() );
			}

			SendDataChanged( ROOM_CHILDREN_CHANGE_EVENT, _childrenIdDic );
		}

		public FloorModel GenerateFloorModel( Material defaultMaterial = null )
		{
			// The previous floor is dropped from the children before a new one is added; _floorRef
			// is set on the field, so only the children event fires, not ROOM_FLOOR_CHANGE_EVENT.
			if( _floorRef != Guid.Empty )
			{
				RemoveChild<FloorModel>( _floorRef );
			}

			FloorModel floorModel = new FloorModel();

			AddChild<FloorModel>( floorModel );
			_floorRef = floorModel.guid;
				
			floorModel.parentIdList.Add( guid );
			floorModel.roomModel = this;
			floorModel.currentMaterial = defaultMaterial;

			return floorModel;
		}

		public CeilingModel GenerateCeilingModel()
		{
			if( _ceilingRef != Guid.Empty )
			{
				RemoveChild<CeilingModel>( _ceilingRef );
			}

			// New ceilings start at a height of 2.8 above ground.
			var ceilingModel = new CeilingModel { heightFromGround = 2.8f };

			AddChild<CeilingModel>( ceilingModel );
			_ceilingRef = ceilingModel.guid;

			ceilingModel.parentIdList.Add( guid );
			ceilingModel.roomModel = this;

			return ceilingModel;
		}

		public void SetPosition( Vector3 position, bool needRefresh = true )
		{
			// Returns without an event when the position is unchanged or the room has no points.
			if( this.position == position ) {
				return;
			}

			// Every point moves by the same offset: going from (1,0,1) to (3,0,1) gives gap
			// (2,0,0), adding 2 to each point's x.
			Vector3 gap = position - this.position;

			var pointList = GetChildren<PointModel>();

			if( pointList == null ) {
				return;
			}

			for( int i = 0; i < pointList.Count; i++ ) {
				pointList[i].SetPosition( pointList[i].vec + gap, needRefresh );
			}

			// position itself is only recomputed by Refresh, so with needRefresh false it keeps
			// its old value while the points have moved.
			if( needRefresh ) {
				Refresh();
			}

			SendDataChanged( ROOM_POSITION_CHANGE_EVENT, position );
		}

		public void Refresh()
		{
			RefreshPosition();
			RefreshArea();

			// Floor and ceiling are refreshed after position and areas; each is skipped when its
			// ref matches no child.
			FloorModel floorModel = GetChild<FloorModel>( _floorRef );

			if( floorModel != null ) {
				floorModel.Refresh();
			}

			CeilingModel ceilingModel = GetChild<CeilingModel>( _ceilingRef );

			if( ceilingModel != null ) {
				ceilingModel.Refresh();
			}
		}

		private void RefreshPosition()
		{
			var pointList = GetChildren<PointModel>();

			if( pointList == null ) {
				return;
			}

			// position is the centre of the points' bounding box: (0,0,0), (4,0,0) and (4,0,2)
			// give min (0,0,0), max (4,0,2) and centre (2,0,1).
			Vector3 min = pointList[0].vec;
			Vector3 max = pointList[0].vec;

			for( int i = 1; i < pointList.Count; i++ ) {
				min = Vector3.Min( min, pointList[i].vec );
				max = Vector3.Max( max, pointList[i].vec );
			}

			position = ( min + max ) / 2;
		}

		private void RefreshArea()
		{
			float innerAreaWallSize = 0;
			// Backing fields are written directly so the setters' events are not sent
			// mid-calculation; all three events go out together at the end.
			_areaOuterSize = 0;

			var wallList = GetChildren<WallModel>();

			for( int i = 0; i < wallList.Count; i++ )
			{
				// Indoor walls, with every edge point inside the outline, count against the inner
				// area; the rest count toward the outer area.
				bool isIndoorWall = IsIndoorWall( wallList[i] );

				float wallArea = Math2D.CalculatePolygonArea( wallList[i].listEdgePoints.ToArray() );

				if( isIndoorWall )
				{
					innerAreaWallSize += wallArea;
				}
				else
				{
					_areaOuterSize += wallArea;
				}
			}
			
			innerPoints = GetInnerEdgePoints();
			_areaInnerSize = Math2D.CalculatePolygonArea( innerPoints.ToArray() );

			// Example: inner outline 20, outer walls 3 and indoor walls 0.5 give outer 23 and
			// inner 19.5.
			_areaOuterSize += _areaInnerSize;
			_areaInnerSize -= innerAreaWallSize;

			var pointList = GetChildren<PointModel>();

			// The middle area is the polygon through the room's point positions themselves.
			_areaMiddleSize = Math2D.CalculatePolygonArea(
				pointList.Select( point => point.vec ).ToArray() 
				);

			SendDataChanged( ROOM_INNER_AREA_CHANGE_EVENT, _areaInnerSize );
			SendDataChanged( ROOM_OUTER_AREA_CHANGE_EVENT, _areaOuterSize );
			SendDataChanged( ROOM_MIDDLE_AREA_CHANGE_EVENT, _areaMiddleSize );
		}

		private bool IsIndoorWall( WallModel wallModel )
		{
			var pointList = GetChildren<PointModel>();
			
			// The outline is projected to XZ before testing.
			Vector2[] points = pointList.Select( ( p ) => {
				return HouseMath.ToVectorXZ( p.vec );
			}).ToArray();

			// Returns false at the first edge point outside the outline; a wall with no edge
			// points counts as indoor.
			for( int i = 0; i < wallModel.listEdgePoints.Count; i++ )
			{
				Vector3 point = wallModel.listEdgePoints[i];

				if( HouseMath.ContainsPoint( point, points ) )
				{
					continue;
				}

				return false;
			}

			return true;
		}

		private List<Vector3> GetInnerEdgePoints()
		{
			var wallList = GetChildren<WallModel>();
			var pointList = GetChildren<PointModel>();
			var innerPoints = new List<Vector3>();

			int lastIdx = pointList.Count - 1;

			// Walks the outline's edges starting with the closing one: for four points the pairs
			// are (3,0), (0,1), (1,2), (2,3), each matched to the wall holding both points.
			for( int i = 0; i < pointList.Count; i++ )
			{
				PointModel point1 = pointList[lastIdx];
				PointModel point2 = pointList[i];

				WallModel wallModel = wallList.Find( ( w ) => {
					return w.HasBothPoint( point1.guid, point2.guid );
				} );

				bool? isBackSide = wallModel.IsBackSide( point1.guid, point2.guid );

				// A null side means the wall cannot tell the direction for this pair; the edge is
				// skipped and lastIdx still moves on to this point.
				if( isBackSide.HasValue == false ) {
					lastIdx = i;
					continue;
				}

				var edgePoints = wallModel.GetSideEdgePoints( isBackSide.Value );

				// That side's edge points are taken in reverse, stopping before index 0, so [a, b,
				// c] adds c then b; Contains uses exact Vector3 equality, so only identical points
				// are skipped.
				for( int p = edgePoints.Count - 1; p > 0; p-- )
				{
					if( innerPoints.Contains( edgePoints[p] ) ) {
						continue;
					}

					innerPoints.Add( edgePoints[p] );
				}

				lastIdx = i;
			}

			return innerPoints;
		}
	}
}
