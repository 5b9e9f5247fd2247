/*
 * A Unity test driver that places openings and a ceiling object on the ground point under the
 * cursor, and lets the keyboard resize either the selected opening or every wall. Update reads the
 * mouse and keys in one else-if chain, so on a click frame nothing is resized. Openings created
 * here subscribe to their controller events when they are created. Openings already in the house
 * subscribe when the house data manager raises its load event. The selection handler stores the
 * opening that sent the event, and the resize branch then edits that opening through its model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FENVALIX.House;

  public class CreationTest : MonoBehaviour {
    /// <summary>
    /// Set by a "select_event" from an opening's controller and cleared by "deselect_event"; while
    /// it is non-null, Ctrl or Shift with the arrow keys edits this opening instead of the walls.
    /// </summary>
    private IOpening currentSelectedOpening;

    private void Start() {
      // InitEvents asks the house for its opening controllers, so it is attached to the load event
      // rather than called here.
      HouseDataManager.instance.OnHouseLoad += InitEvents;
    }

    private void Update() {
      if (Input.GetMouseButtonDown (0)) {
				Vector3 pos = HouseMath.GetHitPositionOnTheGround (Camera.main);

				// The number key held during the click picks what is placed; if none of 2 to 5 is
				// held, the click does nothing.
				if (Input.GetKey (KeyCode.Alpha2)) {
          this.AddNewLWindow(pos);
        } else if (Input.GetKey(KeyCode.Alpha3)) {
          this.AddNewLWindowD(pos);
        } else if (Input.GetKey(KeyCode.Alpha4)) {
          this.AddNewWindowD(pos);
        } else if (Input.GetKey(KeyCode.Alpha5)) {
          this.AddNewCO(pos);
        }			
			} else if (currentSelectedOpening != null) {
        // Ctrl steps the x and y sizes and Shift steps the z size. GetKey stays true while a key
        // is held, so the change repeats every frame: holding Ctrl and Right Arrow for 60 frames
        // adds 60 × 0.02 = 1.2 to x.
        if (Input.GetKey(KeyCode.LeftControl)) {
          if (Input.GetKey(KeyCode.LeftArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size -= new Vector3(0.02f, 0, 0.0f);
          } else if (Input.GetKey(KeyCode.RightArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size += new Vector3(0.02f, 0, 0);
          } else if (Input.GetKey(KeyCode.UpArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size += new Vector3(0, 0.02f, 0.0f);
          } else if (Input.GetKey(KeyCode.DownArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size -= new Vector3(0, 0.022f, 0.0f);
          }
        } else if (Input.GetKey(KeyCode.LeftShift)) {
          if (Input.GetKey(KeyCode.LeftArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size -= new Vector3(0, 0, 0.02f);
          } else if (Input.GetKey(KeyCode.RightArrow)) {
            currentSelectedOpening.GetModel<IOpeningModel>().size += new Vector3(0, 0, 0.02f);
          }
        }        
      } else if (currentSelectedOpening == null && Input.GetKey(KeyCode.LeftControl)) {
        if (Input.GetKey(KeyCode.LeftArrow)) {
          List<Wall> walls = House.instance.GetControllers<Wall>();
          for (int i = 0; i < walls.Count; i++) {
            WallModel model = walls[i].GetModel<WallModel>();
            model.size -= new Vector3(0, 0, 0.02f);
          }
        } else if (Input.GetKey(KeyCode.RightArrow)) {
          List<Wall> walls = House.instance.GetControllers<Wall>();
          for (int i = 0; i < walls.Count; i++) {
            WallModel model = walls[i].GetModel<WallModel>();
            model.size += new Vector3(0, 0, 0.02f);
          }
        } else if (Input.GetKey(KeyCode.UpArrow)) {
          List<Wall> walls = House.instance.GetControllers<Wall>();
          for (int i = 0; i < walls.Count; i++) {
            WallModel model = walls[i].GetModel<WallModel>();
            model.size += new Vector3(0, 0.02f, 0.0f);
          }
        } else if (Input.GetKey(KeyCode.DownArrow)) {
          List<Wall> walls = House.instance.GetControllers<Wall>();
          for (int i = 0; i < walls.Count; i++) {
            WallModel model = walls[i].GetModel<WallModel>();
            model.size -= new Vector3(0, 0.02f, 0.0f);
          }
        }
      }
    }

    /// <summary>
    /// Each SizeRange gets three values, and the first lies between the other two, such as 1200
    /// within 1000 to 1500; the L slot also takes a Vector2Int of 200 by 200. Routing the
    /// controller's events to HandleOpeningEvent lets a click on the new window select it.
    /// </summary>
    private void AddNewLWindow(Vector3 position) {
      LWindow controller = IHouseContainer.CreateWithSlot<LWindow>(
        new LWindowModel(Guid.NewGuid(), Vector3.zero, position, Vector3.forward, 1f),
        new LSlotModel(
          Guid.NewGuid(), "FENVALIX/House/Prefabs/L_Window/L_Window_B", new Vector2Int(200, 200), new SizeRange(1200, 1000, 1500), new SizeRange(600, 400, 900), new SizeRange(1500, 1200, 1600), "B"
        )
      );

      controller.OnControllerEvent += this.HandleOpeningEvent;
    }

    /// <summary>
    /// Like AddNewLWindow, but with the D prefab, 0.5 as the model's last argument, and 1870 within
    /// 1700 to 2000 as the third range.
    /// </summary>
    private void AddNewLWindowD(Vector3 position) { 
      LWindow controller = IHouseContainer.CreateWithSlot<LWindow>(
        new LWindowModel(Guid.NewGuid(), Vector3.zero, position, Vector3.forward, 0.5f),
        new LSlotModel(
          Guid.NewGuid(), "FENVALIX/House/Prefabs/L_Window/L_Window_D", new Vector2Int(200, 200), new SizeRange(1200, 1000, 1500), new SizeRange(600, 400, 900), new SizeRange(1870, 1700, 2000), "D"
        )
      );

      controller.OnControllerEvent += this.HandleOpeningEvent;
    }

    /// <summary>
    /// Builds a plain window from a SlotModel whose second range is fixed, with all three values at
    /// 200.
    /// </summary>
    private void AddNewWindow(Vector3 position) {
      Window controller = IHouseContainer.CreateWithSlot<Window>(
        new WindowModel(Guid.NewGuid(), Vector3.zero, position, Vector3.forward, 1f),
        new SlotModel(
          Guid.NewGuid(), "FENVALIX/House/Prefabs/Window/Window_B", new SizeRange(1200, 1100, 1300), new SizeRange(200, 200, 200), new SizeRange(1500, 1400, 1600), "B"
        )
      );

      controller.OnControllerEvent += this.HandleOpeningEvent;
    }

    private void AddNewWindowD(Vector3 position) {
      Window controller = IHouseContainer.CreateWithSlot<Window>(
        new WindowModel(Guid.NewGuid(), Vector3.zero, position, Vector3.forward, 0.5f),
        new SlotModel(
          Guid.NewGuid(), "FENVALIX/House/Prefabs/Window/Window_D", new SizeRange(1200, 1000, 1500), new SizeRange(200, 200, 200), new SizeRange(1870,1700,2000), "D"
        )
      );

      controller.OnControllerEvent += this.HandleOpeningEvent;
    }

    /// <summary>
    /// The ceiling object's events go to HandleFurnitureEvent, not the opening handler, so it never
    /// becomes the selected opening.
    /// </summary>
    private void AddNewCO(Vector3 position) {
      CeilingObject controller = IHouseContainer.CreateWithSlot<CeilingObject>(
        new CeilingObjectModel(Guid.NewGuid(), Vector3.zero, position, Vector3.forward),
        new SlotModel(
          Guid.NewGuid(), "FENVALIX/House/Prefabs/CeilingObject/CeilingObject", new SizeRange(1000, 500, 1500), new SizeRange(1000, 500, 1500), new SizeRange(1000, 500, 1500), null
        )
      );

      controller.OnControllerEvent += this.HandleFurnitureEvent;
    }

    /// <summary>
    /// Both cases log through the result of the cast, so the sender must be an IOpening. Deselect
    /// clears the selection no matter which opening sent it.
    /// </summary>
    private void HandleOpeningEvent(string eventName, object args, object sender) {
      switch (eventName) {
        case "select_event":
          this.currentSelectedOpening = sender as IOpening;
          Debug.Log($"{this.currentSelectedOpening.GetModel<IOpeningModel>().NAME} id: {this.currentSelectedOpening.GetModel<IOpeningModel>().guid} is selected");
          break;
        case "deselect_event":
          this.currentSelectedOpening = sender as IOpening;
          Debug.Log($"{this.currentSelectedOpening.GetModel<IOpeningModel>().NAME} id: {this.currentSelectedOpening.GetModel<IOpeningModel>().guid} is deselected");
          this.currentSelectedOpening = null;
          break;
      }
    }

    /// <summary>
    /// Runs when the house loads and subscribes the handler on each opening controller the house
    /// holds, so loaded openings can be selected like created ones.
    /// </summary>
    private void InitEvents() {
      List<IOpening> controllers = House.instance.GetControllers<IOpening>();

      foreach (IOpening controller in controllers) {
        controller.OnControllerEvent += this.HandleOpeningEvent;
      }
    }

    private void HandleFurnitureEvent(string eventName, object args, object sender) {
    }
  }
