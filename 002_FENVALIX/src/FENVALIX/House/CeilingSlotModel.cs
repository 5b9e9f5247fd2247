/*
 * Ceiling slot model that keeps the size it had when constructed in orginSize; the parameterless
 * constructor leaves it zero.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.House
{
	[JsonObject( MemberSerialization.OptOut )]
	public class CeilingSlotModel : ASlotModel
	{
		private Vector3 _originSize;

		public CeilingSlotModel() : base() { }

		public CeilingSlotModel( Guid guid, string prefabName, SizeRange length, SizeRange width, SizeRange height, string catCode = null, string subCatCode = null )
			:
			base( guid, prefabName, length, width, height, catCode, subCatCode )
		{
			// Read after the base constructor, so a zero width shows up here as the default width.
			_originSize = size;
		}

		public override string NAME { get { return "CeilingSlot"; } }

		public override Type ControllerType { get { return typeof( CeilingSlotController ); } }
		
		public Vector3 orginSize
		{
			get
			{
				return _originSize;
			}
			set
			{
				_originSize = value;
			}
		}
	}
}
