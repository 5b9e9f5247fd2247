/*
 * Ceiling slot view: Init loads the prefab and builds one helper mesh sized to the slot; resizing
 * and sub-category codes are ignored.
 */
using FENVALIX.House;
using UnityEngine;

namespace FENVALIX.House
{
	public class CeilingSlotView : ASlotView
	{
		private GameObject _slotMeshObj;

		public CeilingSlotView() { }

		protected override void Init( IModel model )
		{
			base.Init( model );

			var slotModel = model as SlotModel;

			if( slotModel != null )
			{
				LoadPrefab( slotModel.prefabName );
				CreateSlotMesh( slotModel.size );
				InitResizeBehavior( slotModel );

				Resize( slotModel );
			}
		}

		private void CreateSlotMesh( Vector3 size )
		{
			// Centred at -height/2 so the box hangs below the origin: height 0.2 gives centre -0.1
			// and spans -0.2 to 0.
			_slotMeshObj = CreateSlotMesh( "SlotMesh", new Vector3( 0, size.y * -0.5f, 0 ), size );
		}

		protected override void InitResizeBehavior( ASlotModel slotModel ) { }

		protected override void OnSetResizeBehavior() { }

		public override void Resize( ASlotModel slotModel ) { }

		public GameObject GetSlotMesh()
		{
			return _slotMeshObj;
		}

		public override void SetSubCatCode( string code )
		{
		}
	}
}
