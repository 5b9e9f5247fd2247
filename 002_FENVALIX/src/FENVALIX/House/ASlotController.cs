/*
 * Base controller for slots; subclasses define how a slot alters a wall.
 */
namespace FENVALIX.House
{
	public abstract class ASlotController : IController
	{
		public ASlotController( IModel model ) : base( model ) { }

		public virtual void UpdateModel( ASlotModel model )
		{
			if( model == null ) {
				return;
			}

			// Each copy goes through the model's setters, so all three size events fire, and a
			// prefab event fires only when the name differs.
			GetModel<ASlotModel>().prefabName = model.prefabName;
			GetModel<ASlotModel>().length = model.length;
			GetModel<ASlotModel>().height = model.height;
			GetModel<ASlotModel>().width = model.width;
		}

		public abstract void AddOpeningToWall( Wall wall );
		public abstract void RemoveOpeningFromWall( Wall wall );
	}
}
