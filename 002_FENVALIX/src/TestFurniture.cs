/*
 * A test driver for furniture: a click with 2 held places a bed on the ground point under the
 * cursor, and the bed's controller events select or deselect it. While a piece is selected, Ctrl
 * with the arrow keys steps its model size on every frame a key is held. Pressing 3 swaps its
 * view's drag behavior between plain floor dragging and floor dragging that collides with walls.
 */
using System;
using UnityEngine;
using FENVALIX.House;

  public class TestFurniture : MonoBehaviour {
    private IFurniture currentFurniture;
    /// <summary>
    /// Holds the behavior last returned by SetDragBehavior. It starts null, so the first press of 3
    /// picks the wall-collision behavior. It is not reset when the selection changes, so the next
    /// toggle on another piece depends on the last choice.
    /// </summary>
    private IDragBehavior currentDragBehavior;

    private void Start() {
      
    }

    private void Update() {
      if (Input.GetMouseButtonDown (0)) {
				Vector3 pos = HouseMath.GetHitPositionOnTheGround (Camera.main);

				if (Input.GetKey (KeyCode.Alpha2)) {
          this.AddNewBed(pos);
				}			
			} else if (currentFurniture != null) {
        if (Input.GetKey(KeyCode.LeftControl)) {
          if (Input.GetKey(KeyCode.LeftArrow)) {
            currentFurniture.GetModel<IFurnitureModel>().size -= new Vector3(0.02f, 0, 0.0f);
          } else if (Input.GetKey(KeyCode.RightArrow)) {
            currentFurniture.GetModel<IFurnitureModel>().size += new Vector3(0.02f, 0, 0);
          } else if (Input.GetKey(KeyCode.UpArrow)) {
            currentFurniture.GetModel<IFurnitureModel>().size += new Vector3(0, 0.02f, 0.0f);
          } else if (Input.GetKey(KeyCode.DownArrow)) {
            currentFurniture.GetModel<IFurnitureModel>().size -= new Vector3(0, 0.022f, 0.0f);
          }
        } else if (Input.GetKeyDown(KeyCode.Alpha3)) {
          if (currentDragBehavior is DragOnTheFloorWithCollisionWithWallBehavior) {
            this.currentDragBehavior = this.currentFurniture.GetView<IFurnitureView>().SetDragBehavior<DragOnTheFloorBehavior>();
          } else {
            this.currentDragBehavior = this.currentFurniture.GetView<IFurnitureView>().SetDragBehavior<DragOnTheFloorWithCollisionWithWallBehavior>();
          }
        }
      }
    }

    private void AddNewBed(Vector3 position) {
      Bed controller = IHouseContainer.CreateWithSlot<Bed>(
        new BedModel(Guid.NewGuid(), Vector3.zero, position, Vector3.forward),
        new SlotModel(
          Guid.NewGuid(), "FENVALIX/House/Prefabs/Bed/Bed", new SizeRange(1000, 500, 1500), new SizeRange(1000, 500, 1500), new SizeRange(1000, 500, 1500), null
        )
      );

      controller.OnControllerEvent += this.HandleFurnitureEvent;
    }

    /// <summary>
    /// The log reads the result of the cast, so the sender must be an IFurniture; deselect then
    /// clears the reference.
    /// </summary>
    private void HandleFurnitureEvent(string eventName, object args, object sender) {
      switch (eventName) {
        case "select_event":
          this.currentFurniture = sender as IFurniture;
          Debug.Log($"{this.currentFurniture.GetModel<IFurnitureModel>().NAME} id: {this.currentFurniture.GetModel<IFurnitureModel>().guid} is selected");
          break;
        case "deselect_event":
          this.currentFurniture = sender as IFurniture;
          Debug.Log($"{this.currentFurniture.GetModel<IFurnitureModel>().NAME} id: {this.currentFurniture.GetModel<IFurnitureModel>().guid} is deselected");
          this.currentFurniture = null;
          break;
      }
    }
  }
