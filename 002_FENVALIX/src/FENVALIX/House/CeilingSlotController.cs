/*
 * Links a ceiling slot model to a CeilingSlotView: prefab changes reload the view's prefab, size
 * changes call Resize, and every data or view event is passed on as a controller event.
 */
namespace FENVALIX.House
{
	public class CeilingSlotController : ASlotController
	{
		public CeilingSlotController( SlotModel model ) : base( model )
		{
			_view = IView.Create<CeilingSlotView>( this, model );
		}

		protected override void HandleDataEvent( string eventName, object args, object sender )
		{
			switch( eventName )
			{
				case ASlotModel.SLOT_PREFAB_CHANGE_EVENT:
				{
					GetView<CeilingSlotView>().LoadPrefab( ( string )args );
				}
				break;

				case ASlotModel.SLOT_LENGTH_CHANGE_EVENT:
				case ASlotModel.SLOT_WIDTH_CHANGE_EVENT:
				case ASlotModel.SLOT_HEIGHT_CHANGE_EVENT:
				{
					GetView<CeilingSlotView>().Resize( args as SlotModel );
				}
				break;
			}

			SendControllerEvent( eventName, args, this );
		}

		protected override void HandleViewEvent( string eventName, object args, object sender )
		{
			SendControllerEvent( eventName, args, this );
		}

		/// <summary>
		/// Ceiling slots leave walls untouched, so both opening methods do nothing.
		/// </summary>
		public override void AddOpeningToWall( Wall wall )
		{
		}

		public override void RemoveOpeningFromWall( Wall wall )
		{
		}
	}
}
