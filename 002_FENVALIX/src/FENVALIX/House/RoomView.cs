/*
 * Displays a room: Init moves the view to the room's centre and creates a flat text label, and
 * RefreshLabel fills it from the model's type and inner area according to two static flags shared
 * by all room views.
 */
using System;
using System.Collections.Generic;
using FENVALIX.House;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
	public class RoomView : ASelectableView
	{
		public RoomModel roomModel;

		public List<GameObject> Wall = new List<GameObject>();
		public List<GameObject> Ceiling = new List<GameObject>();
		public List<GameObject> Floor = new List<GameObject>();
	    public static bool showArea;
	    public static bool showRoomType = false;
		private TMPro.TextMeshPro label;

		public RoomView() { }

		protected override void Init( IModel model )
		{
			roomModel = model as RoomModel;

			if( roomModel != null )
			{
				UpdatePosition( roomModel.position );

				//Create Room Label
				label = Instantiate<TMPro.TextMeshPro>( Resources.Load<TMPro.TextMeshPro>( "FENVALIX/House/Prefabs/Label/RoomLabel" ) );
				label.transform.SetParent( transform );
				// The label sits 0.1 above the room and is rotated 90 degrees about X so it lies
				// flat, readable from above.
				label.transform.SetPositionAndRotation( transform.position + new UnityEngine.Vector3( 0, 0.1f, 0 ), UnityEngine.Quaternion.Euler( 90, 0, 0 ) );
				RefreshLabel();
			}
		}

		protected override void OnSelectHandling( BaseEventData eventData )
		{
		}

		protected override void OnDeselectHandling( BaseEventData eventData )
		{
			Debug.LogException( new NotImplementedException() );
		}

		public void UpdatePosition( Vector3 position )
		{
			gameObject.transform.position = position;
		}

		public void RefreshLabel()
		{
			var roomModel = GetController<Room>().GetModel<RoomModel>();

			string text = null;

		    if (showRoomType)
		    {
                text += roomModel.type;
		    }

            if (showArea)
            {  
                // The newline is added only when the type was already written, so the area alone
                // has no leading break.
                if(text != null)
                {
                    text += "\n";
                }
                if (HouseDataManager.useMetricSystem)
                {
                    text += $"{roomModel.areaInnerSize:0.00}m²";
                }
                else
                {
                    // Converts square metres to square feet: 12.5 m² becomes 134.55ft².
                    float area = roomModel.areaInnerSize * 10.76391f;
                    text += $"{area:0.00}ft²";
                }
            }

			// With both flags off, text stays null and the label is given null text.
			label.text = text;
		}
	}
}
