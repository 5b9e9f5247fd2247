/*
 * Holds a slot's prefab name, three size ranges, category codes and mirror flags, and announces
 * each change through SendDataChanged with its own event name. The size property converts between
 * the integer range values and a float vector scaled by 0.001, so a controller can resize from
 * scene units. The full constructor writes backing fields directly, so building a model sends no
 * events.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

namespace FENVALIX.House
{
	[JsonObject( MemberSerialization.OptOut )]
	public abstract class ASlotModel : IModel, IHouseSlot
	{
		public const string SLOT_QJO_CHANGE_EVENT = "slot_qjo_change_event";
		public const string SLOT_LENGTH_CHANGE_EVENT = "slot_length_change_event";
		public const string SLOT_HEIGHT_CHANGE_EVENT = "slot_height_change_event";
		public const string SLOT_WIDTH_CHANGE_EVENT = "slot_width_change_event";
		public const string SLOT_PREFAB_CHANGE_EVENT = "slot_prefab_change_event";
		public const string SLOT_CAT_CODE_CHANGE_EVENT = "slot_cat_code_change_event";
		public const string SLOT_SUB_CAT_CODE_CHANGE_EVENT = "slot_sub_cat_code_change_event";
		public const string SLOT_MIRROR_HORIZONTAL_CHANGE_EVENT= "slot_mirror_horizontal_change_event";
		public const string SLOT_MIRROR_VERTICAL_CHANGE_EVENT = "slot_mirror_vertical_change_event";

		private string _prefabName;
		public string prefabName
		{
			get
			{
				return _prefabName;
			}
			set
			{
				// Only a different name fires, and the event carries the new string rather than
				// the model.
				if( _prefabName != value )
				{
					_prefabName = value;
					SendDataChanged( SLOT_PREFAB_CHANGE_EVENT, _prefabName );
				}
			}
		}

		private SizeRange _length;
		public SizeRange length
		{
			get
			{
				return _length;
			}
			set
			{
				// Unlike prefabName, every assignment fires, even with an equal value; the event
				// carries the whole model.
				_length = value;
				SendDataChanged( SLOT_LENGTH_CHANGE_EVENT, this );
			}
		}

		private SizeRange _width;
		public SizeRange width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
				SendDataChanged( SLOT_WIDTH_CHANGE_EVENT, this );
			}
		}

		private SizeRange _height;
		public SizeRange height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
				SendDataChanged( SLOT_HEIGHT_CHANGE_EVENT, this );
			}
		}

		public Vector3 size
		{
			get
			{
				// Example: length 2400, height 2700 and width 100 give (2.4, 2.7, 0.1).
				var size = new Vector3( _length.value, _height.value, _width.value ) * 0.001f;
				return size;
			}
			set
			{
				// Each axis is rounded back to an integer: 2.4004 becomes 2400, so a tiny float
				// drift leaves the value unchanged and sends no event.
				int newXSize = Mathf.RoundToInt( value.x * 1000 );
				int newYSize = Mathf.RoundToInt( value.y * 1000 );
				int newZSize = Mathf.RoundToInt( value.z * 1000 );

				// An axis changes only when the value differs and its range's InRange accepts it;
				// a rejected axis keeps its value while the others still update.
				if( _length.value != newXSize && _length.InRange( newXSize ) )
				{
					_length.value = newXSize;
					SendDataChanged( SLOT_LENGTH_CHANGE_EVENT, this );
				}

				if( _height.value != newYSize && _height.InRange( newYSize ) )
				{
					_height.value = newYSize;
					SendDataChanged( SLOT_HEIGHT_CHANGE_EVENT, this );
				}

				if( _width.value != newZSize && _width.InRange( newZSize ) )
				{
					_width.value = newZSize;
					SendDataChanged( SLOT_WIDTH_CHANGE_EVENT, this );
				}
			}
		}

		private string _catCode;
		public string catCode
		{
			get
			{
				return _catCode;
			}
			set
			{
				_catCode = value;
				SendDataChanged( SLOT_CAT_CODE_CHANGE_EVENT, this );
			}
		}

		private string _subCatCode;
		public string subCatCode
		{
			get
			{
				return _subCatCode;
			}
			set
			{
				_subCatCode = value;
				SendDataChanged( SLOT_SUB_CAT_CODE_CHANGE_EVENT, this );
			}
		}

		private bool _isMirrorHorizontally;
		public virtual bool isMirrorHorizontally
		{
			get
			{
				return _isMirrorHorizontally;
			}
			set
			{
				_isMirrorHorizontally = value;
				// Mirror events carry the new bool, not the model.
				SendDataChanged( SLOT_MIRROR_HORIZONTAL_CHANGE_EVENT, value );
			}
		}

		private bool _isMirrorVertically;
		public virtual bool isMirrorVertically
		{
			get
			{
				return _isMirrorVertically;
			}
			set
			{
				_isMirrorVertically = value;
				SendDataChanged( SLOT_MIRROR_VERTICAL_CHANGE_EVENT, value );
			}
		}


		public ASlotModel() { }

		public ASlotModel( Guid guid, string prefabName, SizeRange length, SizeRange width, SizeRange height, string catCode = null, string subCatCode = null ) : base( guid )
		{
			_prefabName = prefabName;
			_length = length;
			// A zero width is replaced by HouseConstant.SizeRangeDefaultWidth; the other sizes are
			// taken as given.
			_width = width.value == 0 ? HouseConstant.SizeRangeDefaultWidth : width;
			_height = height;
			_catCode = catCode;
			_subCatCode = subCatCode;
		}
	}
}
